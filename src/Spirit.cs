using UnityEngine;

/// <summary>
/// 元神: the spirit window (window 5).
/// </summary>
public class Spirit : MonoBehaviour
{
	public ItemTipPanel mItemTipPanel;

	/// <summary>The spirit data the server sent last.</summary>
	public string mData;
	/// <summary>The spirit equipment data the server sent last.</summary>
	public string mZbData;
	/// <summary>The quick-buy data the server sent last.</summary>
	public string mQuickBuyData;
	/// <summary>The bag position of the last equipment that changed.</summary>
	public int mLastEquipPosition;
	/// <summary>Counts the refreshes asked for after the player's status changed.</summary>
	public int mShenShiUpdates;
	/// <summary>The last icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	public void setData(string msg)
	{
		mData = msg;
	}

	public void zbSetData(string msg)
	{
		mZbData = msg;
	}

	public void QuickBuy(string msg)
	{
		mQuickBuyData = msg;
	}

	public void UpdateEquipDate(int position)
	{
		mLastEquipPosition = position;
	}

	public void UpdateShenShi()
	{
		mShenShiUpdates++;
	}

	public void Update_SpiritIcon(string url)
	{
		mLastIconUrl = url;
	}
}
