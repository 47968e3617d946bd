using UnityEngine;

/// <summary>
/// 装备强化: the equipment strengthening page of the smelter window (window 50).
/// </summary>
public class QiangHua : MonoBehaviour
{
	/// <summary>The data of the next strengthening level the server sent last.</summary>
	public string mNextLevelData;
	/// <summary>The result of the last strengthening (success or frozen).</summary>
	public string mResult;
	/// <summary>The current level id of the equipment.</summary>
	public string mCurEquipData;
	/// <summary>The last stone icon the page was told is downloaded.</summary>
	public string mLastIconUrl;

	public void GetNextLevelData(string msg)
	{
		mNextLevelData = msg;
	}

	public void QHResult(string msg)
	{
		mResult = msg;
	}

	public void GetCurEquipData(string msg)
	{
		mCurEquipData = msg;
	}

	public void Update_StoneIcon(string url)
	{
		mLastIconUrl = url;
	}
}
