using UnityEngine;

/// <summary>
/// The hot-key bar. OpenHotkey shows or hides it; the guild tips close it while they are up and
/// reopen it afterwards.
/// </summary>
public class VMHotkey : MonoBehaviour
{
	/// <summary>The bar's buttons.</summary>
	public GameObject mHotkeyRoot;

	private bool mOpenHotkey;

	/// <summary>Whether the hot keys are open.</summary>
	public bool OpenHotkey
	{
		get { return mOpenHotkey; }
		set
		{
			mOpenHotkey = value;
			if (mHotkeyRoot != null)
			{
				mHotkeyRoot.SetActive(value);
			}
		}
	}
}
