using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 开服活动: the server opening activity window. Each of its rankings keeps what the server sent;
/// the number given with a ranking picks which one (level 0 or power 1, the upgrade rankings 1
/// to 4, the mount ranking 0).
/// </summary>
public class KaifuActivityPanel : MonoBehaviour
{
	public Dictionary<int, string> mLevelRankTitle = new Dictionary<int, string>();
	public Dictionary<int, string> mLevelRankPlayer = new Dictionary<int, string>();
	public Dictionary<int, string> mMountRankTitle = new Dictionary<int, string>();
	public Dictionary<int, string> mMountRankPlayer = new Dictionary<int, string>();
	public Dictionary<int, string> mUpLevelData = new Dictionary<int, string>();

	public string mGuildTimeData = string.Empty;
	public string mGuildRankData = string.Empty;
	/// <summary>The reward claim the server answered last.</summary>
	public string mGuildLingqu = string.Empty;
	public string mUpLevelTime = string.Empty;
	public string mQfylData = string.Empty;
	/// <summary>How many ranking rewards were claimed.</summary>
	public int mLingquCount;

	public void SetLevelRankTitle(string msg, int rank)
	{
		mLevelRankTitle[rank] = msg;
	}

	public void SetLevelRankPlayer(string msg, int rank)
	{
		mLevelRankPlayer[rank] = msg;
	}

	public void SetMountRankTitle(string msg, int rank)
	{
		mMountRankTitle[rank] = msg;
	}

	public void SetMountRankPlayer(string msg, int rank)
	{
		mMountRankPlayer[rank] = msg;
	}

	public void LingquSuccess()
	{
		mLingquCount++;
	}

	public void SetGuildTimeData(string msg)
	{
		mGuildTimeData = msg;
	}

	public void SetGuildRankData(string msg)
	{
		mGuildRankData = msg;
	}

	public void GuildLingqu(string msg)
	{
		mGuildLingqu = msg;
	}

	public void SetUpLevelTime(string msg)
	{
		mUpLevelTime = msg;
	}

	public void SetUpLevelData(string msg, int rank)
	{
		mUpLevelData[rank] = msg;
	}

	public void SetQfylData(string msg)
	{
		mQfylData = msg;
	}
}
