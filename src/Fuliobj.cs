using UnityEngine;

/// <summary>
/// One gift row of the welfare window.
/// </summary>
public class Fuliobj : MonoBehaviour
{
	/// <summary>The last icon the row was told is downloaded.</summary>
	public string mLastIconUrl;

	public void Update_Icon(string url)
	{
		mLastIconUrl = url;
	}
}
