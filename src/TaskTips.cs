using UnityEngine;

/// <summary>
/// A task tip that pops up over the game screen. UIMsgReceive keeps at most two on screen and
/// moves the older one up.
/// </summary>
public class TaskTips : MonoBehaviour
{
	public UILabel mTipLabel;

	/// <summary>The tip this window shows, as the request carried it.</summary>
	public object mTip;

	public void AddTaskTips(object param)
	{
		mTip = param;
		if (mTipLabel != null && param != null)
		{
			mTipLabel.text = param.ToString();
		}
	}
}
