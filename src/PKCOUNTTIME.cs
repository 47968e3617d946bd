using UnityEngine;

/// <summary>
/// The PK countdown overlay.
/// </summary>
public class PKCOUNTTIME : MonoBehaviour
{
	public UIAnchor rightAnchor;
	public UILabel mTimeLab;
	/// <summary>The seconds of the countdown.</summary>
	public int mTime;

	public void setData(int time)
	{
		mTime = time;
		if (mTimeLab != null)
		{
			mTimeLab.text = time.ToString();
		}
	}
}
