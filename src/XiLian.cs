using UnityEngine;

/// <summary>
/// The equipment refining view of the smelter.
/// </summary>
public class XiLian : MonoBehaviour
{
	/// <summary>The result of the last refining.</summary>
	public object mWashResult;
	/// <summary>The refining information the server sent.</summary>
	public string mData;

	public void WashResule(object param)
	{
		mWashResult = param;
	}

	public void RecData(string msg)
	{
		mData = msg;
	}
}
