using UnityEngine;

/// <summary>The experience bar of the main character.</summary>
public class ExpController : MonoBehaviour
{
	public UISlider mExpSlider;
	public UILabel mExpLab;

	/// <summary>Shows the main character's experience against what the next level needs.</summary>
	public void ExpUpdate()
	{
		InterMsg.Client.InterMainPlayer player = Global.mInterClient.mMainCharacter;
		if (player == null)
		{
			return;
		}
		float part = player.mMaxExp > 0 ? (float)player.mExp / player.mMaxExp : 0f;
		if (mExpSlider != null)
		{
			mExpSlider.value = Mathf.Clamp01(part);
		}
		if (mExpLab != null)
		{
			mExpLab.text = player.mExp + "/" + player.mMaxExp;
		}
	}
}
