using UnityEngine;

/// <summary>
/// 申请列表: the page of the guild window listing the requests to join the player's guild.
/// </summary>
public class ReqGuildList : MonoBehaviour
{
	/// <summary>The guild whose requests are shown.</summary>
	public string mGuildName;

	public void reqsetdata(string guildName)
	{
		mGuildName = guildName;
	}
}
