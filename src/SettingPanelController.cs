using UnityEngine;

/// <summary>
/// 设置: the settings window, with its UI, effect and music pages.
/// </summary>
public class SettingPanelController : MonoBehaviour
{
	public GameObject mUIPage;
	public GameObject mEffectPage;
	public GameObject mMusicPage;
	/// <summary>True while the UI page is the one shown.</summary>
	public bool mIsUIPage;

	/// <summary>Shows the UI page; the window opens on it.</summary>
	public void Click_UI()
	{
		mIsUIPage = true;
		SetPage(mUIPage, true);
		SetPage(mEffectPage, false);
		SetPage(mMusicPage, false);
	}

	/// <summary>
	/// Called as the window closes: the UI, effect and music setting panels opened inside it are
	/// closed through the hub (2564, 2566, 2568), which forgets them.
	/// </summary>
	public void ClosePanel()
	{
		mIsUIPage = false;
		UIMsgReceive hub = Global.mUIReceive.GetComponent<UIMsgReceive>();
		int[] closeTypes = { 2564, 2566, 2568 };
		for (int i = 0; i < closeTypes.Length; i++)
		{
			InterSource.Msgparam msg = new InterSource.Msgparam();
			msg.msgType = closeTypes[i];
			hub.uiToui(msg);
		}
	}

	void SetPage(GameObject page, bool show)
	{
		if (page != null)
		{
			page.SetActive(show);
		}
	}
}
