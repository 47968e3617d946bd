using UnityEngine;

/// <summary>
/// 签到: the daily sign-in window. On closing, mFromID 0 returns to the welfare menu.
/// </summary>
public class EveryDay : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;
	/// <summary>Where the window was opened from.</summary>
	public int mFromID;

	public UILabel mDataLab;

	/// <summary>The reward data the server sent last.</summary>
	public string mData = string.Empty;
	/// <summary>The button states the server sent last.</summary>
	public string mButtonState = string.Empty;
	/// <summary>The last icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	public void SetData(string msg)
	{
		mData = msg;
		if (mDataLab != null)
		{
			mDataLab.text = msg;
		}
	}

	public void ButtonState(string msg)
	{
		mButtonState = msg;
	}

	public void Update_Icon(string url)
	{
		mLastIconUrl = url;
	}
}
