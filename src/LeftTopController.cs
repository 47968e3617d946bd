using UnityEngine;

/// <summary>
/// The top-left corner of the game screen: the main character's name, level and combat power,
/// the VIP button's glow and the unread mail count.
/// </summary>
public class LeftTopController : MonoBehaviour
{
	/// <summary>Name, level, health and experience of the main character.</summary>
	public GameObject mRolePanel;
	public UILabel mNameLab;
	public UILabel mLevelLab;
	public UILabel mPower;
	public UILabel mEmailNumLab;
	public GameObject VipButtonEffecObj;
	/// <summary>Played when the reborn level rises.</summary>
	public GameObject mRebornEffect;

	/// <summary>Hides or shows the character's information.</summary>
	public void HideRolePanel(bool hide)
	{
		if (mRolePanel != null)
		{
			mRolePanel.SetActive(!hide);
		}
	}

	/// <summary>Shows the reborn level-up effect and the new level.</summary>
	public void RebornlevelUp()
	{
		if (mRebornEffect != null)
		{
			mRebornEffect.SetActive(true);
		}
		Refresh();
	}

	/// <summary>Writes the main character's name, level and power into the labels.</summary>
	public void Refresh()
	{
		InterMsg.Client.InterMainPlayer player = Global.mInterClient.mMainCharacter;
		if (player == null)
		{
			return;
		}
		if (mNameLab != null)
		{
			mNameLab.text = player.mName;
		}
		if (mLevelLab != null)
		{
			mLevelLab.text = player.mLevel.ToString();
		}
		if (mPower != null)
		{
			mPower.text = player.mAllce.ToString();
		}
	}
}
