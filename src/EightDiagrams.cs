using UnityEngine;

/// <summary>
/// 八卦宝藏: the eight diagrams treasure window. On closing, mFromID 0 returns to the welfare menu.
/// </summary>
public class EightDiagrams : MonoBehaviour
{
	/// <summary>Where the window was opened from.</summary>
	public int mFromID;
	public ItemTipPanel mItemTipPanel;

	public UILabel mLeftMinLab;

	/// <summary>Minutes until the treasure is full.</summary>
	public int mLeftMin;
	/// <summary>The last gift picture the window was told is downloaded.</summary>
	public string mLastIconUrl;

	/// <summary>Shows the minutes left until the treasure is full.</summary>
	public void UpdateUI()
	{
		mLeftMin = (int)Global.eightDiagramsLeftMin;
		if (mLeftMinLab != null)
		{
			mLeftMinLab.text = mLeftMin.ToString();
		}
	}

	public void UpdateGiftShow(string url)
	{
		mLastIconUrl = url;
	}
}
