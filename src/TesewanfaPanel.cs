using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The special play panel, also used as the boss panel (UIMsgReceive.TeseOrBoss tells them apart).
/// </summary>
public class TesewanfaPanel : MonoBehaviour
{
	/// <summary>Where the boss panel was opened from: 0 closes it, 1 returns to the activity menu.</summary>
	public int mFromID;

	/// <summary>Which of the two panels this is, as given to OpenPanel.</summary>
	public int mTeseOrBoss;
	/// <summary>The id the panel was opened with; -1 for the boss panel.</summary>
	public int mOpenID;

	/// <summary>How many times the reward image was redrawn after a download.</summary>
	public int mRewardImgCount;

	/// <summary>The boss refresh information as the server sent it.</summary>
	public string mBossUpdateTime;
	/// <summary>Refresh time of each boss, by boss id.</summary>
	public Dictionary<int, string> mBossTimes = new Dictionary<int, string>();

	public void OpenPanel(int teseOrBoss, int id)
	{
		mTeseOrBoss = teseOrBoss;
		mOpenID = id;
	}

	public void UpdateRewardImg()
	{
		mRewardImgCount++;
	}

	public void LoadBossUpdateTime(string msg)
	{
		mBossUpdateTime = msg;
	}

	public void SetBossUpdateTime(string time, int bossID)
	{
		mBossTimes[bossID] = time;
	}
}
