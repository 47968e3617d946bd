using UnityEngine;

/// <summary>
/// The wing panel.
/// </summary>
public class Wing : MonoBehaviour
{
	/// <summary>The level from which wings are available.</summary>
	public int mEnableLevel;
	public ItemTipPanel itemTipPanel;
	public UIMsgReceive mUiMsgReceive;
	/// <summary>The loader of the wing animations shown; their animations are released on closing.</summary>
	public InterSource.NetLoaderAnimation mLoader;

	/// <summary>The kind of the last data the server sent (its talk id).</summary>
	public int mTalkID;
	/// <summary>The last data the server sent, empty when it sent none.</summary>
	public string mData;
	/// <summary>The last icon the panel was told is downloaded.</summary>
	public string mLastIconUrl;

	public void RefreshData(int talkID, string msg)
	{
		mTalkID = talkID;
		mData = msg;
	}

	public void Update_WingIcon(string url)
	{
		mLastIconUrl = url;
	}
}
