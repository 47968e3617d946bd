using UnityEngine;

/// <summary>
/// The ZZHY activity panel. On closing, mFromID 0 returns to the gift menu.
/// </summary>
public class ZZHY : MonoBehaviour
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
