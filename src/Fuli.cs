using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 福利: the welfare window. State picks its page (0 level gifts, 2 online gifts); on closing,
/// mFromID 0 returns to the welfare menu.
/// </summary>
public class Fuli : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;
	/// <summary>Where the window was opened from.</summary>
	public int mFromID;
	/// <summary>The page on show.</summary>
	public int State;

	/// <summary>The gift rows, each with a Fuliobj.</summary>
	public List<GameObject> mObjList = new List<GameObject>();

	public UILabel mDataLab;

	/// <summary>The level gift data the server sent last.</summary>
	public string mLevelData = string.Empty;
	public string mLevelButton = string.Empty;
	/// <summary>The online gift data the server sent last.</summary>
	public string mOnLineData = string.Empty;
	public string mOnLineButton = string.Empty;

	public void LevelData(string msg)
	{
		mLevelData = msg;
		ShowData(msg);
	}

	public void SetLevelButton(string msg)
	{
		mLevelButton = msg;
	}

	public void OnLineData(string msg)
	{
		mOnLineData = msg;
		ShowData(msg);
	}

	public void SetOnLineButton(string msg)
	{
		mOnLineButton = msg;
	}

	void ShowData(string msg)
	{
		if (mDataLab != null)
		{
			mDataLab.text = msg;
		}
	}
}
