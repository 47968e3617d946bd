using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 充值奖励: the recharge reward window (windows 37 and 47). On closing, mFromID 0 returns to the
/// recharge menu and 1 opens the black market panel.
/// </summary>
public class SevenDayCz : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;
	/// <summary>Where the window was opened from.</summary>
	public int mFromID;
	/// <summary>The gift objects (each with a CZLB).</summary>
	public List<GameObject> mObjList = new List<GameObject>();

	/// <summary>The gift data the server sent last.</summary>
	public string mGift;
	/// <summary>The button states the server sent last.</summary>
	public string mButtonState;
	/// <summary>The reward data the server sent last.</summary>
	public string mData;
	/// <summary>The answer to the last claim.</summary>
	public string mLingquResult;

	public void Gift(string msg)
	{
		mGift = msg;
	}

	public void SetBT(string msg)
	{
		mButtonState = msg;
	}

	public void SetData(string msg)
	{
		mData = msg;
	}

	public void SuccessLq(string msg)
	{
		mLingquResult = msg;
	}
}
