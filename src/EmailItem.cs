using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 邮件: one row of the mail list. EmailController clones it from its template and sets it with
/// SetData; a selected row shows the "xuanzhongkuang" background.
/// </summary>
public class EmailItem : MonoBehaviour
{
	public const string SELECTED_BG = "xuanzhongkuang";

	/// <summary>Backgrounds of the row; the first one marks the selection.</summary>
	public List<UISprite> mItemBgSpList = new List<UISprite>();
	public UILabel mTitleLab;
	public UILabel mTimeLab;

	/// <summary>Time of the mail, seconds since the Unix epoch.</summary>
	public int mTime;
	public string mTitle = string.Empty;
	public int mIndex;
	/// <summary>1 for a mail with a reward.</summary>
	public int mType;
	/// <summary>0 for an unread mail.</summary>
	public int mState;
	public bool mIsSelected;

	// The background the row had before it was first selected.
	private string mNormalBg;

	public void SetData(int time, string title, int index, int type, int state, bool isSelected)
	{
		mTime = time;
		mTitle = title;
		mIndex = index;
		mType = type;
		mState = state;
		mIsSelected = isSelected;
		if (mTitleLab != null)
		{
			mTitleLab.text = title;
		}
		if (mTimeLab != null)
		{
			DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime().AddSeconds(time);
			mTimeLab.text = date.Year.ToString() + " / " + date.Month.ToString() + " / " + date.Day.ToString();
		}
		SetItemBg();
		if (isSelected && mItemBgSpList.Count > 0)
		{
			mItemBgSpList[0].spriteName = SELECTED_BG;
		}
	}

	/// <summary>Puts the row's background back to the unselected one.</summary>
	public void SetItemBg()
	{
		if (mItemBgSpList.Count == 0)
		{
			return;
		}
		if (mNormalBg == null)
		{
			mNormalBg = mItemBgSpList[0].spriteName;
		}
		mItemBgSpList[0].spriteName = mNormalBg;
	}
}
