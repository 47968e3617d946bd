using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 活动面板: the activity window opened from the mini map's four activity buttons. Its page
/// (mActivityType) lists the activity windows of that kind that the server marked as started,
/// with their counts, and the time left of the online countdown.
/// </summary>
public class ActivityController : MonoBehaviour
{
	/// <summary>The four pages, one for each mini map button.</summary>
	public enum ActivityType
	{
		HuoDong,
		LiBao,
		FuLi,
		ChongZhi,
	}

	// The server window ids that belong to each page, as the mini map counts them.
	private static readonly int[] mHuoDongWindows = { 139, 147, 201 };
	private static readonly int[] mLiBaoWindows = { 119, 120, 121, 123, 136 };
	private static readonly int[] mFuLiWindows = { 112, 141, 142, 143, 144, 148 };
	private static readonly int[] mChongZhiWindows = { 126, 135, 140, 145, 146 };

	public UIMsgReceive _UiMsgReceive;

	/// <summary>The page on show.</summary>
	public ActivityType mActivityType;

	/// <summary>Started activity windows of the page: window id to count.</summary>
	public Dictionary<int, int> mActivityNum = new Dictionary<int, int>();

	/// <summary>Seconds left of the online countdown, 0 when none is running.</summary>
	public int mCountDown;

	/// <summary>Opens the window on the given page.</summary>
	public void Init(ActivityType type)
	{
		mActivityType = type;
		RefreshItem();
	}

	/// <summary>
	/// The page's mail entry: opens the mail box with mFromID 0, so closing the mail box brings
	/// the HuoDong page back.
	/// </summary>
	public void OpenEmail()
	{
		InterSource.Msgparam msg = new InterSource.Msgparam();
		msg.msgType = UIMsgType.SHOWEMAILPANEL;
		_UiMsgReceive.uiToui(msg);
	}

	/// <summary>All activity flags arrived.</summary>
	public void RecieveActivity()
	{
		RefreshItem();
	}

	/// <summary>One activity flag changed.</summary>
	public void RecieveActivityFlag()
	{
		RefreshItem();
	}

	/// <summary>Rebuilds the page's list from the flags and counts that UIMsgReceive keeps.</summary>
	public void RefreshItem()
	{
		mActivityNum.Clear();
		if (_UiMsgReceive == null || _UiMsgReceive.mDisposeFlag == null)
		{
			return;
		}
		int[] windows = GetWindows(mActivityType);
		foreach (int windowId in _UiMsgReceive.mDisposeFlag.Keys)
		{
			if (System.Array.IndexOf(windows, windowId) < 0)
			{
				continue;
			}
			int num = 0;
			if (_UiMsgReceive.mActivityNum != null && _UiMsgReceive.mActivityNum.ContainsKey(windowId))
			{
				num = _UiMsgReceive.mActivityNum[windowId];
			}
			mActivityNum[windowId] = num;
		}
	}

	/// <summary>
	/// Takes the time left of the online countdown from the client's countdown table (NowTime +
	/// delay is the end, in seconds since the epoch). The last unfinished entry wins.
	/// </summary>
	public void CountDown()
	{
		mCountDown = 0;
		if (Global.mInterClient.mCountDownTime == null)
		{
			return;
		}
		long now = System.DateTime.Now.ToUniversalTime().Ticks / 10000000L;
		lock (Global.mInterClient.mCountDownTime)
		{
			foreach (object countDownItem in Global.mInterClient.mCountDownTime.Values)
			{
				Dictionary<object, object> oneDic = countDownItem as Dictionary<object, object>;
				if (oneDic != null)
				{
					long left = (long)oneDic["NowTime"] + (int)oneDic["delay"] - now;
					if (left > 0L)
					{
						mCountDown = (int)left;
					}
				}
			}
		}
	}

	static int[] GetWindows(ActivityType type)
	{
		switch (type)
		{
		case ActivityType.HuoDong:
			return mHuoDongWindows;
		case ActivityType.LiBao:
			return mLiBaoWindows;
		case ActivityType.FuLi:
			return mFuLiWindows;
		case ActivityType.ChongZhi:
			return mChongZhiWindows;
		}
		return new int[0];
	}
}
