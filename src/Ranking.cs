using UnityEngine;

/// <summary>
/// 排行榜: the ranking window.
/// </summary>
public class Ranking : MonoBehaviour
{
	/// <summary>The ranking data the server sent last.</summary>
	public object mData;

	public void setData(object param)
	{
		mData = param;
	}
}
