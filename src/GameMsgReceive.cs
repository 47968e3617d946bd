using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the game world's side of the session: the players met on the map, the items the
/// main character carries, the buff bar and the auto-fight (hook) settings. Its object is
/// Global.mGameReceive, to which the UI sends InitObjBegin before a character is chosen.
/// </summary>
public class GameMsgReceive : MonoBehaviour
{
	public HookController _hookController;
	public BuffController Buff;
	/// <summary>Ids of the players met on the map.</summary>
	public List<uint> MeetList = new List<uint>();
	/// <summary>The main character's items by position.</summary>
	public Dictionary<int, InterMsg.InterItem> mPlayerItems = new Dictionary<int, InterMsg.InterItem>();

	void Awake()
	{
		Global.mGameReceive = gameObject;
	}

	/// <summary>Starts a new session of the world: nothing met and no items yet.</summary>
	void InitObjBegin()
	{
		MeetList.Clear();
		CleanPlayerItem();
		if (Buff != null)
		{
			Buff.RemoveAllBuffItem();
		}
	}

	public void CleanPlayerItem()
	{
		mPlayerItems.Clear();
	}

	/// <summary>A paralysed player stands still.</summary>
	public void CheckParalysis(DisplayObjectPlayer player)
	{
		if (player != null && player.mParalysis)
		{
			player.StopMove();
		}
	}

	/// <summary>Shows the ring's buff on the buff bar while the main character wears a ring.</summary>
	public void CheckRingBuff()
	{
		if (Buff == null)
		{
			return;
		}
		InterMsg.Client.InterMainPlayer player = Global.mInterClient.mMainCharacter;
		bool ring = false;
		if (player != null)
		{
			foreach (object value in player.mInfoItems.Values)
			{
				InterMsg.InterItem item = value as InterMsg.InterItem;
				if (item != null && item.mPosition == BuffController.RING_POSITION)
				{
					ring = true;
				}
			}
		}
		Buff.ShowBuffItem(BuffController.RING_BUFF, ring);
	}
}
