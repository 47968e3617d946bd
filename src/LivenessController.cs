using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 活跃度面板: the liveness window. The server sends its reward data, its button states and its
/// activity rows (window 17); the rows are shown as HdItem rows cloned from mHdItem.
/// </summary>
public class LivenessController : MonoBehaviour
{
	/// <summary>Where the window was opened from; 0 returns to the welfare menu on close.</summary>
	public int mFromID;

	/// <summary>Row template, an inactive HdItem in the prefab.</summary>
	public HdItem mHdItem;
	/// <summary>Parent of the rows; the template's parent when not set.</summary>
	public Transform mHdParent;
	/// <summary>Vertical distance between two rows.</summary>
	public float mHdItemGap = 60f;

	public UILabel mLivenessLab;
	public UILabel mRewardLab;

	/// <summary>The rows on show, in the order of the message.</summary>
	public List<HdItem> mHdItemList = new List<HdItem>();
	public string mHdData = string.Empty;
	public string mRewardData = string.Empty;
	public string mButtonState = string.Empty;
	public int mLiveness;

	/// <summary>
	/// Rows are separated by "?", and the fields of a row by "#":
	/// name#level#process#liveness#link#finish, finish being "1" for a finished task.
	/// Each message replaces the rows on show.
	/// </summary>
	public void SetHdData(string msg)
	{
		mHdData = msg;
		for (int i = 0; i < mHdItemList.Count; i++)
		{
			if (mHdItemList[i] != null)
			{
				Destroy(mHdItemList[i].gameObject);
			}
		}
		mHdItemList.Clear();

		if (mHdItem == null)
		{
			return;
		}
		Transform parent = mHdParent != null ? mHdParent : mHdItem.transform.parent;
		string[] rows = msg.Split(new char[] { '?' }, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < rows.Length; i++)
		{
			string[] fields = rows[i].Split('#');
			HdItem item = (HdItem)Instantiate(mHdItem);
			item.gameObject.SetActive(true);
			item.transform.parent = parent;
			item.transform.localScale = Vector3.one;
			item.transform.localPosition = new Vector3(0f, -mHdItemGap * mHdItemList.Count, 0f);
			item.SetData(fields[0], fields[1], fields[2], fields[3], fields[4], fields[5] == "1");
			mHdItemList.Add(item);
		}
	}

	public void SetRewardData(string msg)
	{
		mRewardData = msg;
		UpdataReward();
	}

	public void SetButtonState(string msg)
	{
		mButtonState = msg;
	}

	/// <summary>Shows the reward data again, once the reward icons have been fetched.</summary>
	public void UpdataReward()
	{
		if (mRewardLab != null)
		{
			mRewardLab.text = mRewardData;
		}
	}

	/// <summary>Shows the player's liveness points after they changed.</summary>
	public void UpdateLiveness()
	{
		mLiveness = DisplayMap.mAllActivityLevelPoint;
		if (mLivenessLab != null)
		{
			mLivenessLab.text = mLiveness.ToString();
		}
	}
}
