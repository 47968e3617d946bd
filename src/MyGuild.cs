using UnityEngine;

/// <summary>
/// 我的公会: the page of the guild window that shows the player's own guild.
/// </summary>
public class MyGuild : MonoBehaviour
{
	public UILabel mGuildNameLab;
	public string mGuildName = string.Empty;

	/// <summary>Shows the player's guild when its data arrives.</summary>
	public void mguildsetdata(string guildName)
	{
		mGuildName = guildName;
		if (mGuildNameLab != null)
		{
			mGuildNameLab.text = guildName;
		}
	}

	/// <summary>Shows the player's guild again after the guild list changed.</summary>
	public void mguildresetdata(string guildName)
	{
		mguildsetdata(guildName);
	}
}
