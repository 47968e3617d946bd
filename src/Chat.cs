using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 聊天: the chat window. It talks on the public channel or privately to one player, can carry an
/// item's text into the input, and keeps the notices (alerts, scrolls, links, whispers) sent to it.
/// </summary>
public class Chat : MonoBehaviour
{
	/// <summary>The chat channels.</summary>
	public enum ChatState
	{
		WORLD,
		GUILD,
		FAMILY,
		QUHZ,
		PRIVATEMSG,
		SYSTEMMSG,
	}

	public UILabel mChanelLab;
	public UILabel mInputLab;
	public UILabel mResMsgLab;

	/// <summary>The channel the player talks on.</summary>
	public ChatState mChatState = ChatState.WORLD;
	/// <summary>The player talked to on the private channel.</summary>
	public string mTargetName = string.Empty;
	/// <summary>The text in the input.</summary>
	public string mInputText = string.Empty;

	/// <summary>The kind of the last notice: 0 whisper, 1 alert and scroll, 2 scroll, 3 link, 4 alert, 5 blatant.</summary>
	public int mResType;
	public string mResMsg = string.Empty;
	/// <summary>The sender of the last whisper.</summary>
	public string mResTarget = string.Empty;
	/// <summary>Every notice received, oldest first.</summary>
	public List<string> mResMsgList = new List<string>();

	/// <summary>The last role icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	/// <summary>Talks on the public channel, or privately to targetName when isPublic is false.</summary>
	public void SelectTalkChanel(bool isPublic, string targetName)
	{
		mChatState = isPublic ? ChatState.WORLD : ChatState.PRIVATEMSG;
		mTargetName = targetName;
		if (mChanelLab != null)
		{
			mChanelLab.text = targetName;
		}
	}

	/// <summary>Puts an item's text in the input.</summary>
	public void ShowItem(string item)
	{
		mInputText = item;
		if (mInputLab != null)
		{
			mInputLab.text = item;
		}
	}

	public void GetResMsg(int type, string msg, string targetName)
	{
		mResType = type;
		mResMsg = msg;
		mResTarget = targetName;
		mResMsgList.Add(msg);
		if (mResMsgLab != null)
		{
			mResMsgLab.text = msg;
		}
	}

	public void Update_RoleIcon(string url)
	{
		mLastIconUrl = url;
	}
}
