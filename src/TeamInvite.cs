using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The popup asking whether to join another player's team. The invite is a dictionary
/// carrying "leader_name".
/// </summary>
public class TeamInvite : MonoBehaviour
{
	public UILabel mLeaderNameLabel;

	public object mData;
	public string mLeaderName;

	public void setData(object param)
	{
		mData = param;
		Dictionary<object, object> dict = param as Dictionary<object, object>;
		if (dict != null && dict.ContainsKey("leader_name"))
		{
			mLeaderName = (string)dict["leader_name"];
			if (mLeaderNameLabel != null)
			{
				mLeaderNameLabel.text = mLeaderName;
			}
		}
	}
}
