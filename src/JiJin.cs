using UnityEngine;

/// <summary>
/// 基金: the fund window. On closing, mFromID 0 returns to the gift menu.
/// </summary>
public class JiJin : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;
	/// <summary>Where the window was opened from.</summary>
	public int mFromID;

	public UILabel mDataLab;

	/// <summary>The fund data the server sent last.</summary>
	public string mData = string.Empty;

	public void SetDate(string msg)
	{
		mData = msg;
		if (mDataLab != null)
		{
			mDataLab.text = msg;
		}
	}
}
