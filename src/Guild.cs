using UnityEngine;

/// <summary>
/// 公会: the guild window. Its pages (own guild, guild list, members, requests) are refreshed by
/// UIMsgReceive while they exist; the clicks switch the page on show.
/// </summary>
public class Guild : MonoBehaviour
{
	public GameObject MyGuild;
	public GameObject GuildList;
	public GameObject GuildMember;
	public GameObject ReqGuildList;

	/// <summary>The page on show.</summary>
	public GameObject mCurPage;

	/// <summary>Shows the player's own guild.</summary>
	public void MyGuild_Click()
	{
		ShowPage(MyGuild);
	}

	/// <summary>Shows the member list after the given seconds.</summary>
	public void DelayMemberList_Click(float delay)
	{
		Invoke("MemberList_Click", delay);
	}

	void MemberList_Click()
	{
		ShowPage(GuildMember);
	}

	void ShowPage(GameObject page)
	{
		GameObject[] pages = { MyGuild, GuildList, GuildMember, ReqGuildList };
		for (int i = 0; i < pages.Length; i++)
		{
			if (pages[i] != null)
			{
				pages[i].SetActive(pages[i] == page);
			}
		}
		mCurPage = page;
	}
}
