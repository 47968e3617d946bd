using UnityEngine;

/// <summary>
/// 打金合成: the gold lottery page of the smelter.
/// </summary>
public class HeCheng : MonoBehaviour
{
	public UILabel mLuckLab;
	public UILabel mResultLab;

	/// <summary>The lottery data the server sent last.</summary>
	public string mAllLuck = string.Empty;
	/// <summary>The draw result the server sent last.</summary>
	public string mResult = string.Empty;

	public void AllLuckInit(string msg)
	{
		mAllLuck = msg;
		if (mLuckLab != null)
		{
			mLuckLab.text = msg;
		}
	}

	public void HeChengResult(string msg)
	{
		mResult = msg;
		if (mResultLab != null)
		{
			mResultLab.text = msg;
		}
	}
}
