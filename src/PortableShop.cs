using UnityEngine;

/// <summary>
/// 随身商店: the portable shop window, with a buy page and a sell page.
/// </summary>
public class PortableShop : MonoBehaviour
{
	public UIMsgReceive mUIMsgReceive;

	public GameObject mBuyPage;
	public GameObject mSellPage;

	/// <summary>The shop NPC the goods come from.</summary>
	public uint mShopID;
	public bool mIsBuyPage;
	/// <summary>The bag position of the last item that changed.</summary>
	public int mLastChangePosition;
	/// <summary>The last icons of the buy and sell pages that the window was told are downloaded.</summary>
	public string mLastBuyIconUrl;
	public string mLastSellIconUrl;

	/// <summary>Takes the shop NPC that the client was told about.</summary>
	public void InitShopID()
	{
		mShopID = Global.mInterClient.mVcoinShopNpcID;
	}

	/// <summary>Shows the buy page once the shop's goods have arrived.</summary>
	public void InitBuy()
	{
		mIsBuyPage = true;
		if (mBuyPage != null)
		{
			mBuyPage.SetActive(true);
		}
		if (mSellPage != null)
		{
			mSellPage.SetActive(false);
		}
	}

	public void ChangeItem(int position)
	{
		mLastChangePosition = position;
	}

	public void Update_PortableShop_BuyIcon(string url)
	{
		mLastBuyIconUrl = url;
	}

	public void Update_PortableShop_SellIcon(string url)
	{
		mLastSellIconUrl = url;
	}
}
