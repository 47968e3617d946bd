using UnityEngine;

/// <summary>
/// The treasure forge panel.
/// </summary>
public class TreasureItem : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;

	/// <summary>The refresh time information the server sent.</summary>
	public string mVersion;
	/// <summary>The server's answer to whether the goods need refreshing.</summary>
	public string mNetData;
	/// <summary>The last icon the panel was told is downloaded.</summary>
	public string mLastIconUrl;

	public void GetVersion(string msg)
	{
		mVersion = msg;
	}

	public void GetNetData(string msg)
	{
		mNetData = msg;
	}

	public void Update_Icon(string url)
	{
		mLastIconUrl = url;
	}
}
