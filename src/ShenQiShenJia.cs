using UnityEngine;

/// <summary>
/// 神器神甲: the artifact window (window 32). Loading is shown while its data comes in.
/// On closing, mFromID 3 returns to the gift menu and 2 asks for the shop list again.
/// </summary>
public class ShenQiShenJia : MonoBehaviour
{
	/// <summary>The loading mark of the window.</summary>
	public GameObject Loading;
	/// <summary>Set when the window opens: its list may scroll.</summary>
	public bool StartScroll;
	/// <summary>Where the window was opened from.</summary>
	public int mFromID;

	/// <summary>The textures list the server sent last.</summary>
	public string mAllTex;
	/// <summary>The data of the top, left and right parts the server sent last.</summary>
	public string mTopData;
	public string mLeftData;
	public string mRightData;

	public void LoadAllTex(string msg)
	{
		mAllTex = msg;
	}

	public void Topinit(string msg)
	{
		mTopData = msg;
	}

	public void LeftInit(string msg)
	{
		mLeftData = msg;
	}

	public void RightInit(string msg)
	{
		mRightData = msg;
	}
}
