using UnityEngine;

/// <summary>
/// 公会列表: the guild list page of the guild window.
/// </summary>
public class GuildList : MonoBehaviour
{
	/// <summary>How many times the guild list was shown.</summary>
	public int mListCount;

	/// <summary>The guild list arrived.</summary>
	public void setGuildListData()
	{
		mListCount++;
	}
}
