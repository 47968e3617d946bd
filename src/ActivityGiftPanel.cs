using UnityEngine;

/// <summary>
/// What the gift and recharge activity panels (QHLB, QWFW, ZGBQ, ZJJN, ZZHY) share: the server's
/// activity counts and time data, kept as they come, and the last downloaded icon.
/// </summary>
public class ActivityGiftPanel : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;
	/// <summary>Where the panel was opened from.</summary>
	public int mFromID;

	/// <summary>The activity counts the server sent last.</summary>
	public object mMessage;
	/// <summary>The activity time data the server sent last.</summary>
	public object mTimeData;
	/// <summary>The last icon the panel was told is downloaded.</summary>
	public string mLastIconUrl;

	public void RecieveMessage(object param)
	{
		mMessage = param;
	}

	public void Reco(object param)
	{
		mTimeData = param;
	}

	public void Update_RoleIcon(string url)
	{
		mLastIconUrl = url;
	}
}
