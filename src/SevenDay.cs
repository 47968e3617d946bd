using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 七日登陆礼包: the seven-day login gift window (window 21). The hub puts the server's data in
/// mmsg and then calls SetData.
/// </summary>
public class SevenDay : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;
	/// <summary>Where the window was opened from; 0 returns to the welfare menu on close.</summary>
	public int mFromID;
	/// <summary>The gift data the server sent last.</summary>
	public string mmsg;
	/// <summary>The day objects (each with a SevenDayObj).</summary>
	public List<GameObject> mObjList = new List<GameObject>();
	public UILabel mMsgLab;
	/// <summary>The button states the server sent last.</summary>
	public string mButtonState;

	/// <summary>Shows the data in mmsg.</summary>
	public void SetData()
	{
		if (mMsgLab != null)
		{
			mMsgLab.text = mmsg;
		}
	}

	public void ButtonSet(string msg)
	{
		mButtonState = msg;
	}
}
