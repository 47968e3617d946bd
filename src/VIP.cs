using UnityEngine;

/// <summary>
/// The VIP panel: remaining VIP time and whether today's reward was drawn.
/// </summary>
public class VIP : MonoBehaviour
{
	/// <summary>Where the panel was opened from: 0 returns to the shop list on closing.</summary>
	public int mFromID;
	public UILabel mTimeLabel;

	/// <summary>Remaining VIP seconds.</summary>
	public int mTime;
	/// <summary>The reward draw state as the server sent it.</summary>
	public int mDrawStatus;

	public void setTime(int time)
	{
		mTime = time;
		if (mTimeLabel != null)
		{
			mTimeLabel.text = time.ToString();
		}
	}

	public void setDrawStatus(int status)
	{
		mDrawStatus = status;
	}
}
