using UnityEngine;

/// <summary>
/// 超值好礼: the value gift window. On closing, mFromID 0 returns to the top-up menu.
/// </summary>
public class ChaoZhiHaoLi : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;
	/// <summary>Where the window was opened from.</summary>
	public int mFromID;

	public UILabel mDataLab;

	/// <summary>The gift data the server sent last.</summary>
	public string mData = string.Empty;
	/// <summary>The last icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	public void Init(string msg)
	{
		mData = msg;
		if (mDataLab != null)
		{
			mDataLab.text = msg;
		}
	}

	public void Update_Icon(string url)
	{
		mLastIconUrl = url;
	}
}
