using UnityEngine;
using InterMsg;

/// <summary>
/// 玩家属性界面: the window showing another player's properties, opened by id or by name.
/// </summary>
public class OtherPlayerProperty : MonoBehaviour
{
	public UIMsgReceive _UiMsgReceive;
	public ItemTipPanel itemTipPanel;
	public UILabel Label_Name;

	/// <summary>Id of the player shown; known once the player's info has come back.</summary>
	public uint TargetID;
	public string TargetName = string.Empty;
	/// <summary>The player shown, as the client's map holds it; null when not on the map.</summary>
	public InterGhost mTarget;
	/// <summary>The last icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	/// <summary>Shows the target player: its name, and its ghost from the map by TargetID.</summary>
	public void SetDate()
	{
		Label_Name.text = TargetName;
		mTarget = null;
		if (Global.mInterClient.mMap == null)
		{
			return;
		}
		lock (Global.mInterClient.mMap.mGhosts)
		{
			if (Global.mInterClient.mMap.mGhosts.ContainsKey(TargetID.ToString()))
			{
				mTarget = Global.mInterClient.mMap.mGhosts[TargetID.ToString()];
			}
		}
	}

	public void Update_PropertyIcon(string url)
	{
		mLastIconUrl = url;
	}
}
