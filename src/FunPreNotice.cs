using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The function preview of the in-game HUD: the next function the player will open and the level
/// it opens at. The functions are listed in order in mFunctionNames with their levels in
/// mFunctionLevels; the first one above the main character's level is shown.
/// </summary>
public class FunPreNotice : MonoBehaviour
{
	/// <summary>Function name shown while the wing is the next function.</summary>
	public const string WING = "翅膀";

	public string[] mFunctionNames = new string[0];
	public int[] mFunctionLevels = new int[0];

	/// <summary>The preview, its function name and its opening level.</summary>
	public GameObject mNoticeRoot;
	public UILabel mNameLab;
	public UILabel mLevelLab;

	/// <summary>Index of the function shown; -1 when none is left.</summary>
	public int mCurrent = -1;
	/// <summary>Urls of the preview pictures that have loaded.</summary>
	public List<string> mLoadedPics = new List<string>();

	/// <summary>Name of the function the preview shows now, empty when none.</summary>
	private static string sCurrentName = string.Empty;

	/// <summary>True while the preview shows the wing (whose animation it then uses).</summary>
	public static bool isWingNotice()
	{
		return sCurrentName == WING;
	}

	/// <summary>Builds the preview anew.</summary>
	public void Initialze()
	{
		mCurrent = -1;
		sCurrentName = string.Empty;
		mLoadedPics.Clear();
		Refresh();
	}

	/// <summary>Shows the first function not yet open at the main character's level.</summary>
	public void Refresh()
	{
		int level = 0;
		if (Global.mInterClient != null && Global.mInterClient.mMainCharacter != null)
		{
			level = Global.mInterClient.mMainCharacter.mLevel;
		}
		mCurrent = -1;
		for (int i = 0; i < mFunctionNames.Length && i < mFunctionLevels.Length; i++)
		{
			if (mFunctionLevels[i] > level)
			{
				mCurrent = i;
				break;
			}
		}
		sCurrentName = mCurrent >= 0 ? mFunctionNames[mCurrent] : string.Empty;
		if (mNameLab != null)
		{
			mNameLab.text = sCurrentName;
		}
		if (mLevelLab != null)
		{
			mLevelLab.text = mCurrent >= 0 ? mFunctionLevels[mCurrent] + "级开启" : string.Empty;
		}
		if (mNoticeRoot != null)
		{
			mNoticeRoot.SetActive(mCurrent >= 0);
		}
	}

	/// <summary>A preview picture has loaded.</summary>
	public void UpdateLoadPic(string url)
	{
		if (!mLoadedPics.Contains(url))
		{
			mLoadedPics.Add(url);
		}
	}
}
