using UnityEngine;

/// <summary>
/// 四季勋章: the medal window. The server sends its medal data, its level data and the result of
/// a level-up (window 20).
/// </summary>
public class Medal : MonoBehaviour
{
	public UIMsgReceive mUiMsgReceive;
	/// <summary>The level from which the medal can be used.</summary>
	public int mMedalEnableLevel;

	/// <summary>The medal data the server sent last.</summary>
	public string mMedalData;
	/// <summary>The level data the server sent last.</summary>
	public string mLevelData;
	/// <summary>The result of the last level-up.</summary>
	public string mLevelUpResult;
	/// <summary>The last icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	public void MedalDataHander(string msg)
	{
		mMedalData = msg;
	}

	public void MedalLevelUpdataData(string msg)
	{
		mLevelData = msg;
	}

	public void LevelUpSucess(string msg)
	{
		mLevelUpResult = msg;
	}

	public void Update_MedalIcon(string url)
	{
		mLastIconUrl = url;
	}
}
