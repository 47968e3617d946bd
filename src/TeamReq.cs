using UnityEngine;

/// <summary>
/// The popup asking whether to let another player into the team. The request is the
/// requester's name.
/// </summary>
public class TeamReq : MonoBehaviour
{
	public UILabel mNameLabel;

	public string mName;

	public void setData(object param)
	{
		mName = (string)param;
		if (mNameLabel != null)
		{
			mNameLabel.text = mName;
		}
	}
}
