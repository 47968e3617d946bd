using UnityEngine;

public static partial class GameScene
{
	/// <summary>
	/// The combat-power animation prefab, the power label of the top-left corner, the "+points"
	/// label of the liveness bar and the clip of the ten-loop sound.
	/// </summary>
	static partial void BuildEffects(UIMsgReceive ui)
	{
		ui.Res_PowerAnimation = Prefab.Parse(
			"PowerAnimation: PowerAnimation\n" +
			"  - PowerAnimation.mPowerLab = @Power\n" +
			"  - PowerAnimation.mChangeLab = @Change\n" +
			"  Power: UILabel\n" +
			"  Change: UILabel\n");

		LeftTopController leftTop = ui._DisplayGround._LeftTopController;
		if (leftTop.mPower == null)
		{
			leftTop.mPower = Label(leftTop.gameObject, "Power");
		}

		XmlDataParse xml = ui._xmlDataParse;
		if (xml.mLivenessAddLab == null)
		{
			xml.mLivenessAddLab = Label(xml.mLivenessPanel.gameObject, "LivenessAdd");
			xml.mLivenessAddLab.gameObject.SetActive(false);
		}

		AudioSource tenLoop = ui._tenLoopSound.GetComponent<AudioSource>();
		tenLoop.clip = Clip("tenloop");
		tenLoop.loop = true;
	}
}
