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

	/// <summary>
	/// The music page's switches. Each flips the setting that UIMsgReceive.SoundInit reads at
	/// start-up (a stored 1 mutes everything, or turns the game music or the sound effects off) and
	/// raises the hub's fade towards the new state.
	/// </summary>
	public void Click_AllMusic()
	{
		bool off = Flip("isAllMusicOff");
		UIMsgReceive hub = Global.mUIReceive.GetComponent<UIMsgReceive>();
		hub.AudioListenerDown = off;
		hub.AudioListenerUp = !off;
	}

	public void Click_GameMusic()
	{
		bool off = Flip("isGameMusicOn");
		UIMsgReceive hub = Global.mUIReceive.GetComponent<UIMsgReceive>();
		hub.GameMusicDown = off;
		hub.GameMusicUp = !off;
	}

	public void Click_IncidentalMusic()
	{
		bool off = Flip("isIncidentalMusicOn");
		UIMsgReceive hub = Global.mUIReceive.GetComponent<UIMsgReceive>();
		hub.IncidentalMusicDown = off;
		hub.IncidentalMusicUp = !off;
	}

	/// <summary>Stores the other value of a 0/1 setting; true when it is now 1 (off).</summary>
	bool Flip(string key)
	{
		bool off = PlayerPrefs.GetInt(key) != 1;
		PlayerPrefs.SetInt(key, off ? 1 : 0);
		return off;
	}

	void SetPage(GameObject page, bool show)
	{
		if (page != null)
		{
			page.SetActive(show);
		}
	}
}
