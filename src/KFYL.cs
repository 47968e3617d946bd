using UnityEngine;

/// <summary>
/// 开服盈利: the server opening profit window. On closing, mFromID 0 returns to the top-up menu.
/// </summary>
public class KFYL : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;
	/// <summary>Where the window was opened from.</summary>
	public int mFromID;

	/// <summary>The shop message (page KFYL) the server sent last.</summary>
	public object mShopData;
	/// <summary>The activity time data the server sent last.</summary>
	public object mTimeData;
	/// <summary>The last icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	public void SetData(object param)
	{
		mShopData = param;
	}

	public void Reco(object param)
	{
		mTimeData = param;
	}

	public void Update_RoleIcon(string url)
	{
		mLastIconUrl = url;
	}
}
