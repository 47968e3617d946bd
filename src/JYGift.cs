using UnityEngine;

/// <summary>
/// 交易豪礼: the trade gift window.
/// </summary>
public class JYGift : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;

	public UILabel mDataLab;

	/// <summary>The gift data the server sent last.</summary>
	public string mData = string.Empty;
	/// <summary>The button states the server sent last.</summary>
	public string mButtonData = string.Empty;
	/// <summary>The last icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	public void SetDate(string msg)
	{
		mData = msg;
		if (mDataLab != null)
		{
			mDataLab.text = msg;
		}
	}

	public void ButtonDate(string msg)
	{
		mButtonData = msg;
	}

	public void Update_Icon(string url)
	{
		mLastIconUrl = url;
	}
}
