using UnityEngine;

/// <summary>
/// 集市: the marketer window (window 46).
/// </summary>
public class SiHuo : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;
	/// <summary>The time the window was opened with.</summary>
	public int mTime;

	/// <summary>The market data the server sent last.</summary>
	public string mData;
	/// <summary>The last icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	public void SetDate(string msg)
	{
		mData = msg;
	}

	public void Update_Icon(string url)
	{
		mLastIconUrl = url;
	}
}
