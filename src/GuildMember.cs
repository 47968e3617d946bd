using UnityEngine;

/// <summary>
/// 公会成员: the member page of the guild window.
/// </summary>
public class GuildMember : MonoBehaviour
{
	public UILabel mGuildNameLab;
	public string mGuildName = string.Empty;

	/// <summary>The member list of the player's guild arrived.</summary>
	public void setMemberData(string guildName)
	{
		mGuildName = guildName;
		if (mGuildNameLab != null)
		{
			mGuildNameLab.text = guildName;
		}
	}
}
