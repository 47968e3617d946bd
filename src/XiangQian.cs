using UnityEngine;

/// <summary>
/// The gem inlay view of the smelter.
/// </summary>
public class XiangQian : MonoBehaviour
{
	/// <summary>The server's answer to the last inlay.</summary>
	public string mInlayResult;
	/// <summary>The server's answer to the last removal.</summary>
	public string mDigoutResult;

	public void InlaySuccess(string msg)
	{
		mInlayResult = msg;
	}

	public void DigoutSuccess(string msg)
	{
		mDigoutResult = msg;
	}
}
