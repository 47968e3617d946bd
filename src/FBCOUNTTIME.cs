using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 副本倒计时: the dungeon time overlay. Its data is the copy time message, "limittime" being
/// the time limit.
/// </summary>
public class FBCOUNTTIME : MonoBehaviour
{
	/// <summary>The time display; it may sit outside the panel, so closing destroys it too.</summary>
	public GameObject TimeAnchor;
	public UILabel mTimeLab;

	/// <summary>The copy time message last given.</summary>
	public object mData;
	public int mLimitTime;

	public void setData(object param)
	{
		mData = param;
		Dictionary<object, object> timeInfo = param as Dictionary<object, object>;
		if (timeInfo != null && timeInfo.ContainsKey("limittime"))
		{
			mLimitTime = (int)timeInfo["limittime"];
			if (mTimeLab != null)
			{
				mTimeLab.text = mLimitTime.ToString();
			}
		}
	}
}
