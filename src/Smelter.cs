using UnityEngine;

/// <summary>
/// 熔炉: the smelter window and its pages: compose (DJHC), inlay (BSXQ), strengthen (ZBQH),
/// refine (ZBBL) and wash (ZBXL). Opening a page shows it and hides the others.
/// </summary>
public class Smelter : MonoBehaviour
{
	/// <summary>The page the window was asked to open on.</summary>
	public int AutoOpenState;

	public GameObject DJHCPanel;
	public GameObject BSXQPanel;
	public GameObject ZBQHPanel;
	public GameObject ZBBLPanel;
	public GameObject ZBXLPanel;

	/// <summary>The strengthening level data the server sent before opening the strengthen page.</summary>
	public string QiangHuaLevel;
	/// <summary>The refining data the server sent before opening the refine page.</summary>
	public string BoLiDate;
	/// <summary>The last icons the window was told are downloaded.</summary>
	public string mLastItemIconUrl;
	public string mLastRoleIconUrl;

	public void OpenQiangHua()
	{
		ShowPage(ZBQHPanel);
	}

	public void OpenBoLi()
	{
		ShowPage(ZBBLPanel);
	}

	/// <summary>Hides every page; the hub calls it before closing the window.</summary>
	public void PanelOut()
	{
		ShowPage(null);
	}

	public void Update_ItemIcon(string url)
	{
		mLastItemIconUrl = url;
	}

	public void Update_RoleIcon(string url)
	{
		mLastRoleIconUrl = url;
	}

	void ShowPage(GameObject page)
	{
		GameObject[] pages = { DJHCPanel, BSXQPanel, ZBQHPanel, ZBBLPanel, ZBXLPanel };
		for (int i = 0; i < pages.Length; i++)
		{
			if (pages[i] != null)
			{
				pages[i].SetActive(pages[i] == page);
			}
		}
	}
}
