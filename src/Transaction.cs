using UnityEngine;

/// <summary>
/// The trade panel between the main character and its trade target.
/// </summary>
public class Transaction : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;
	public ItemTipPanel mItemTipPanel;
	public UILabel mTargetLabel;

	/// <summary>The name of the player being traded with, read when the panel opens.</summary>
	public string mTradeTarget;
	/// <summary>The last icon the panel was told is downloaded.</summary>
	public string mLastIconUrl;

	/// <summary>Shows the panel for the main character's current trade target.</summary>
	public void OpenTransactionPanel()
	{
		gameObject.SetActive(true);
		mTradeTarget = Global.mInterClient.mMainCharacter.mTradeTarget;
		if (mTargetLabel != null)
		{
			mTargetLabel.text = mTradeTarget;
		}
	}

	public void Update_TransactionIcon(string url)
	{
		mLastIconUrl = url;
	}
}
