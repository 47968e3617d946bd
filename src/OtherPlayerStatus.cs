using UnityEngine;

/// <summary>
/// The popup shown when a player on the map is pressed: the player's name with the actions on
/// them. It also holds the trade confirmation asked when another player invites to trade.
/// </summary>
public class OtherPlayerStatus : MonoBehaviour
{
	/// <summary>Whom the popup shows now.</summary>
	public static type_other OtherPlayerStat = type_other.none;

	/// <summary>The popup.</summary>
	public GameObject mOtherPlayerPanel;
	public UILabel mNameLab;
	/// <summary>The trade confirmation and its text.</summary>
	public GameObject ConfirmPanel;
	public UILabel mConfirmLab;

	/// <summary>The player shown.</summary>
	public uint mTargetID;
	public string mTargetName = string.Empty;
	/// <summary>The player who invited to trade.</summary>
	public string mTransactionName = string.Empty;

	/// <summary>Shows the popup for the player with this id on the map.</summary>
	public void loadMsg(uint id)
	{
		mTargetID = id;
		mTargetName = string.Empty;
		DisplayObjectPlayer player = DisplayMap.mLayerMid.find_object(id) as DisplayObjectPlayer;
		if (player != null)
		{
			mTargetName = player.mName;
		}
		if (mNameLab != null)
		{
			mNameLab.text = mTargetName;
		}
		OpenOtherPlayer(true, false);
		OtherPlayerStat = mTargetName == Global.mInterClient.mMainCharacter.mName ? type_other.playerSelf : type_other.playerOther;
	}

	/// <summary>Shows or hides the popup; clearTarget also forgets the player shown.</summary>
	public void OpenOtherPlayer(bool open, bool clearTarget)
	{
		if (mOtherPlayerPanel != null)
		{
			mOtherPlayerPanel.SetActive(open);
		}
		if (!open)
		{
			OtherPlayerStat = type_other.none;
		}
		if (clearTarget)
		{
			mTargetID = 0;
			mTargetName = string.Empty;
		}
	}

	/// <summary>Hides the popup and the trade confirmation.</summary>
	public void CloseAllPanel()
	{
		OpenOtherPlayer(false, true);
		if (ConfirmPanel != null)
		{
			ConfirmPanel.SetActive(false);
		}
		mTransactionName = string.Empty;
	}

	/// <summary>Keeps the name of the player who invited to trade.</summary>
	public void SaveTransactionLis(string name)
	{
		mTransactionName = name;
	}

	/// <summary>Asks the player whether to trade with the one who invited.</summary>
	public void ShowConfirmPanel()
	{
		if (ConfirmPanel == null)
		{
			return;
		}
		if (mConfirmLab != null)
		{
			mConfirmLab.text = mTransactionName + " 邀请你进行交易";
		}
		ConfirmPanel.SetActive(true);
	}
}
