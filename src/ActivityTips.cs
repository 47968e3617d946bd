using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 活动提示: the small tip that announces an activity.
/// </summary>
public class ActivityTips : MonoBehaviour
{
	public UILabel mTipsLab;

	/// <summary>The tips added, oldest first.</summary>
	public List<string> mTipsList = new List<string>();

	/// <summary>Adds a tip and shows its text; show false keeps the tip hidden.</summary>
	public void AddAcitivityTips(string tips, bool show)
	{
		mTipsList.Add(tips);
		if (mTipsLab != null)
		{
			mTipsLab.text = tips;
		}
		gameObject.SetActive(show);
	}

	/// <summary>Asks UIMsgReceive to close the tip; gc_clean as for ClosePanel.</summary>
	public void CloseActivity(bool gc_clean)
	{
		InterSource.Msgparam msg = new InterSource.Msgparam();
		msg.msgType = UIMsgType.CLOSEACTIVITYTIPS;
		msg.param = gc_clean;
		Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(msg);
	}
}
