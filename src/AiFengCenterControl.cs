using UnityEngine;

/// <summary>
/// 用户中心: the account centre opened from the settings window; it shows one of its pages.
/// </summary>
public class AiFengCenterControl : MonoBehaviour
{
	/// <summary>The page on show.</summary>
	public int mInterface;

	/// <summary>The settings window the centre was opened from.</summary>
	public SettingPanelController mSettingPanel;

	public void do_ShowInterface(int id, SettingPanelController settingPanel)
	{
		mInterface = id;
		mSettingPanel = settingPanel;
		gameObject.SetActive(true);
	}
}
