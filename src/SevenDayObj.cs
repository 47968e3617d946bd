using UnityEngine;

/// <summary>
/// One day of the seven-day gift window.
/// </summary>
public class SevenDayObj : MonoBehaviour
{
	/// <summary>The url of the icon this day shows.</summary>
	public string mIconUrl;
	/// <summary>True once this day's icon has been downloaded.</summary>
	public bool mIconReady;

	/// <summary>
	/// Every day is told of every downloaded icon; each one takes only its own.
	/// </summary>
	public void Update_Icon(string url)
	{
		if (url == mIconUrl)
		{
			mIconReady = true;
		}
	}
}
