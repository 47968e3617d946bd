using UnityEngine;

/// <summary>
/// 充值活动: the recharge activity window (window 40).
/// </summary>
public class RechargeActivity : MonoBehaviour
{
	public UIMsgReceive _UiMsgReceive;
	public ItemTipPanel mItemTipPanel;

	/// <summary>The kind of the last data the server sent (its talk id).</summary>
	public int mTalkID;
	/// <summary>The last data the server sent.</summary>
	public string mMsg;
	/// <summary>The last icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	public void Init(int talkID, string msg)
	{
		mTalkID = talkID;
		mMsg = msg;
	}

	public void Update_rechargeIcon(string url)
	{
		mLastIconUrl = url;
	}
}
