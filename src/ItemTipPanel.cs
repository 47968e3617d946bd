using UnityEngine;

/// <summary>
/// The item tip: the name, icon and description of one item, shown beside what was pressed. Init
/// fills it for an item type; a description not yet known is asked of the server and filled in
/// when it arrives. The icon comes through the network loader and is set when
/// UpdataTipIcon reports it ready.
/// </summary>
public class ItemTipPanel : MonoBehaviour
{
	public UILabel mNameLab;
	public UILabel mDespLab;
	public UITexture mIcon;

	/// <summary>The object that holds the tip where it is shown; CloseTip hides it.</summary>
	public GameObject mTargetTip;

	/// <summary>The item shown (null when only its type is known) and its type.</summary>
	public InterMsg.InterItem mItem;
	public int mTypeID;
	/// <summary>Extra text shown under the description.</summary>
	public string mExtraDesp = string.Empty;
	/// <summary>A look-only tip, without the item's use buttons.</summary>
	public bool mOnlyShow;
	/// <summary>No comparison with the worn item.</summary>
	public bool mHideCompare;
	/// <summary>The item's position in the bag, -1 when it is not the player's.</summary>
	public int mPosition = -1;
	/// <summary>The icon url the tip waits for, and the item name shown.</summary>
	public string mIconUrl = string.Empty;
	public string mItemName = string.Empty;

	private bool mWaitDesp;

	/// <summary>Hides the tip and forgets what it showed.</summary>
	public void InitItemTipPanel()
	{
		mItem = null;
		mTypeID = 0;
		mExtraDesp = string.Empty;
		mIconUrl = string.Empty;
		mItemName = string.Empty;
		mTargetTip = null;
		mWaitDesp = false;
		gameObject.SetActive(false);
	}

	/// <summary>Fills the tip for an item type and shows it.</summary>
	public void Init(InterMsg.InterItem item, int typeID, string extraDesp, bool onlyShow, bool hideCompare, int position)
	{
		mItem = item;
		mTypeID = typeID;
		mExtraDesp = extraDesp ?? string.Empty;
		mOnlyShow = onlyShow;
		mHideCompare = hideCompare;
		mPosition = position;
		mItemName = string.Empty;
		mIconUrl = string.Empty;
		if (mIcon != null)
		{
			mIcon.mainTexture = null;
		}
		if (mDespLab != null)
		{
			mDespLab.text = mExtraDesp;
		}
		mWaitDesp = !FillFromDesp();
		if (mWaitDesp)
		{
			Global.mInterClient.GetItemDesp(typeID, string.Empty);
		}
		gameObject.SetActive(true);
	}

	/// <summary>Hides the tip, and the object that holds it.</summary>
	public void CloseTip()
	{
		mWaitDesp = false;
		if (mTargetTip != null)
		{
			mTargetTip.SetActive(false);
			mTargetTip = null;
		}
		gameObject.SetActive(false);
	}

	/// <summary>An item icon has loaded: the tip takes it when it is the one it shows.</summary>
	public void UpdataTipIcon(string url)
	{
		if (url == mIconUrl)
		{
			LoadIcon();
		}
	}

	void Update()
	{
		if (mWaitDesp)
		{
			mWaitDesp = !FillFromDesp();
		}
	}

	/// <summary>Shows the name and icon from the item descriptions; false when the type is not known yet.</summary>
	private bool FillFromDesp()
	{
		int iconID;
		lock (Global.mInterClient.mItemDesp2)
		{
			if (!Global.mInterClient.mItemDesp2.ContainsKey(mTypeID))
			{
				return false;
			}
			mItemName = Global.mInterClient.mItemDesp2[mTypeID].mName;
			iconID = Global.mInterClient.mItemDesp2[mTypeID].mIconID;
		}
		if (mNameLab != null)
		{
			mNameLab.text = mItemName;
		}
		mIconUrl = "data/i/" + ToolsID2String.tran(iconID) + ".png";
		LoadIcon();
		return true;
	}

	/// <summary>Sets the icon when its data is at hand; otherwise the loader reports it later.</summary>
	private void LoadIcon()
	{
		byte[] data = Global.netload.LoadData(mIconUrl, (int)UpdateMsgType.M_ITEM_Icon);
		if (data != null && mIcon != null)
		{
			mIcon.mainTexture = Global.byte2texture(data);
		}
	}
}
