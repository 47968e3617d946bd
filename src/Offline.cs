using UnityEngine;

/// <summary>
/// 离线奖励: the offline reward window (window 41, talk 1).
/// </summary>
public class Offline : MonoBehaviour
{
	public LittleMap mlittleMap;
	public UILabel mMsgLab;
	public string mMsg = string.Empty;

	/// <summary>Fills the window with the message that opened it.</summary>
	public void Init(string msg)
	{
		mMsg = msg;
		if (mMsgLab != null)
		{
			mMsgLab.text = msg;
		}
	}
}
