using UnityEngine;

/// <summary>
/// 首冲: the first recharge window (window 34). On closing, mFromID 0 returns to the activity menu.
/// </summary>
public class ShouChong : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;
	/// <summary>Where the window was opened from.</summary>
	public int mFromID;

	/// <summary>The gift data the server sent last.</summary>
	public string mData;
	/// <summary>The claim state the server sent last.</summary>
	public string mState;
	/// <summary>The last icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	public void Init(string msg)
	{
		mData = msg;
	}

	public void SetState(string msg)
	{
		mState = msg;
	}

	public void Update_Icon(string url)
	{
		mLastIconUrl = url;
	}
}
