using UnityEngine;

/// <summary>
/// 装备摆炼: the refining page of the smelter.
/// </summary>
public class BoLi : MonoBehaviour
{
	public UILabel mResultLab;

	/// <summary>The refining result the server sent last.</summary>
	public string mResult = string.Empty;

	public void BoLiResult(string msg)
	{
		mResult = msg;
		if (mResultLab != null)
		{
			mResultLab.text = msg;
		}
	}
}
