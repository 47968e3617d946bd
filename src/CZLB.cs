using UnityEngine;

/// <summary>
/// 充值礼包: one gift row of the top-up reward window.
/// </summary>
public class CZLB : MonoBehaviour
{
	/// <summary>The last icon the row was told is downloaded.</summary>
	public string mLastIconUrl;

	public void Update_Icon(string url)
	{
		mLastIconUrl = url;
	}
}
