using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chat box of the in-game HUD. It keeps the messages of each channel and shows the latest
/// lines, adds lines for gains (experience, money, skills, equipment), and queues the bag
/// positions of new equipment whose change tip (ChangItemTips) is still to be shown, one at a
/// time.
/// </summary>
public class ChatMessage : MonoBehaviour
{
	/// <summary>True while an item change tip is up; UIMsgReceive waits for it before a delayed dialog.</summary>
	public static bool isChangItem;

	/// <summary>Bag positions of new equipment whose change tip is still to be shown.</summary>
	public List<int> ItemList = new List<int>();

	/// <summary>True while an activity tip opened from the chat box is up.</summary>
	public bool isShowingActTip;

	/// <summary>The item window opened from a chat line; UIMsgReceive destroys it with the dialog.</summary>
	public GameObject ShowItemPanel;

	/// <summary>Shows the latest lines.</summary>
	public UILabel mChatLab;
	/// <summary>The button that opens the chat window.</summary>
	public GameObject mChatButton;
	/// <summary>How many lines the box shows, and how many each channel keeps.</summary>
	public int mShowLines = 5;
	public int mKeepLines = 50;

	/// <summary>Channel kept for system, state and gain lines, and for plain chat lines.</summary>
	public const int SYSTEM_CHANNEL = -1;
	public const int CHAT_CHANNEL = -2;

	/// <summary>Lines per channel (Chat.ChatState values, plus the two above).</summary>
	public Dictionary<int, List<string>> mChannelLines = new Dictionary<int, List<string>>();
	/// <summary>The lines of the box, newest last.</summary>
	public List<string> mRecentLines = new List<string>();
	/// <summary>Urls of the role icons that have loaded.</summary>
	public List<string> mLoadedIcons = new List<string>();

	// The position whose change tip was asked for, and whether that tip has appeared (so its
	// closing can be noticed).
	private int mPendingPosition;
	private bool mChangTipSeen;

	/// <summary>Forgets every message (the player leaves the game).</summary>
	public void Clear()
	{
		mChannelLines.Clear();
		mRecentLines.Clear();
		isShowingActTip = false;
		ShowLines();
	}

	/// <summary>Drops the queued item positions; the tip showing is being closed.</summary>
	public void ClearItemPoition()
	{
		ItemList.Clear();
		isChangItem = false;
		mChangTipSeen = false;
	}

	/// <summary>A message of the given channel arrived.</summary>
	public void FreshRecieveMessage(int channel, object param)
	{
		AddLine(channel, TextOf(param));
	}

	/// <summary>A system message arrived.</summary>
	public void ShowSystemMessage(object param)
	{
		AddLine(SYSTEM_CHANNEL, TextOf(param));
	}

	/// <summary>A chat message arrived.</summary>
	public void Showaa(object param)
	{
		AddLine(CHAT_CHANNEL, TextOf(param));
	}

	/// <summary>The player gained experience.</summary>
	public void RecieveEXPMessage(object param)
	{
		AddLine(SYSTEM_CHANNEL, "获得经验 " + TextOf(param));
	}

	/// <summary>The player gained money.</summary>
	public void GetMoneyMessage(object param)
	{
		AddLine(SYSTEM_CHANNEL, "获得金钱 " + TextOf(param));
	}

	/// <summary>A skill was activated.</summary>
	public void GetSkillActive(object param)
	{
		AddLine(SYSTEM_CHANNEL, "激活技能 " + TextOf(param));
	}

	/// <summary>
	/// Equipment changed at a bag position (param holds "position"): the position is queued for
	/// its change tip.
	/// </summary>
	public void GetEquipMessage(object param)
	{
		Dictionary<string, int> data = param as Dictionary<string, int>;
		if (data == null || !data.ContainsKey("position"))
		{
			return;
		}
		int position = data["position"];
		if (!ItemList.Contains(position))
		{
			ItemList.Add(position);
		}
		ShowItemChangePanel();
	}

	/// <summary>
	/// Shows the change tip of the next queued position, unless one is already up. The tip is
	/// asked for with uiToui 4868 (ADDCHANGITEMTIPS), its param the bag position. A request that
	/// has not brought its tip up yet (it was dropped while the new-function showcase was up, or
	/// is still loading) is sent again.
	/// </summary>
	public void ShowItemChangePanel()
	{
		if (isChangItem && mChangTipSeen)
		{
			return;
		}
		if (!isChangItem)
		{
			if (ItemList.Count == 0)
			{
				return;
			}
			mPendingPosition = ItemList[0];
			ItemList.RemoveAt(0);
			isChangItem = true;
			mChangTipSeen = false;
		}
		InterSource.Msgparam msg = new InterSource.Msgparam();
		msg.msgType = UIMsgType.ADDCHANGITEMTIPS;
		msg.param = mPendingPosition;
		Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(msg);
	}

	/// <summary>Shows the chat button again once the chat window is closed.</summary>
	public void OpenChatButton()
	{
		if (mChatButton != null)
		{
			mChatButton.SetActive(true);
		}
	}

	/// <summary>A role icon of a chat line has loaded.</summary>
	public void Update_RoleIcon(string url)
	{
		if (!mLoadedIcons.Contains(url))
		{
			mLoadedIcons.Add(url);
		}
	}

	void Update()
	{
		// The change tip is a window of its own; once it has appeared and is gone again, the next
		// queued position gets its tip.
		if (isChangItem)
		{
			bool up = Object.FindObjectOfType<ChangItemTips>() != null;
			if (up)
			{
				mChangTipSeen = true;
			}
			else if (mChangTipSeen)
			{
				isChangItem = false;
				mChangTipSeen = false;
				ShowItemChangePanel();
			}
		}
	}

	private void AddLine(int channel, string line)
	{
		List<string> lines;
		if (!mChannelLines.TryGetValue(channel, out lines))
		{
			lines = new List<string>();
			mChannelLines[channel] = lines;
		}
		lines.Add(line);
		if (lines.Count > mKeepLines)
		{
			lines.RemoveAt(0);
		}
		mRecentLines.Add(line);
		if (mRecentLines.Count > mShowLines)
		{
			mRecentLines.RemoveAt(0);
		}
		ShowLines();
	}

	private void ShowLines()
	{
		if (mChatLab != null)
		{
			mChatLab.text = string.Join("\n", mRecentLines.ToArray());
		}
	}

	/// <summary>
	/// The text of a message: a string as it is; a table by its "msg" entry (with "name" in front
	/// when it has one), or else by its entries.
	/// </summary>
	private static string TextOf(object param)
	{
		if (param == null)
		{
			return string.Empty;
		}
		string text = param as string;
		if (text != null)
		{
			return text;
		}
		IDictionary table = param as IDictionary;
		if (table != null)
		{
			if (table.Contains("msg"))
			{
				string msg = System.Convert.ToString(table["msg"]);
				if (table.Contains("name") && table["name"] != null)
				{
					return System.Convert.ToString(table["name"]) + ": " + msg;
				}
				return msg;
			}
			List<string> parts = new List<string>();
			foreach (DictionaryEntry entry in table)
			{
				parts.Add(entry.Key + ":" + entry.Value);
			}
			return string.Join(" ", parts.ToArray());
		}
		return param.ToString();
	}
}
