using UnityEngine;

public static partial class GameScene
{
	/// <summary>
	/// The sign-in button on the login screen's static background (it hides with the background
	/// once the game is entered): a click calls Recieve.Login, which opens the SDK's sign-in.
	/// Also the bulletin window's text and close button, the buff bar that leaving the game
	/// empties, and the VIP button's glow of the top-left corner, which the VIP time switches.
	/// </summary>
	static partial void BuildLogin(UIMsgReceive ui)
	{
		GameObject signIn = Button(ui._LoginController.mBg, "SignIn", ui.m_Recieve.gameObject, "Login");
		signIn.AddComponent<BoxCollider>();
		Label(signIn, "Label").text = "登录";

		// The bulletin window: its text and its close button.
		GameObject bulletin = ui._LoginController.BullentinPanel;
		Label(bulletin, "Text");
		Button(bulletin, "Close", ui._LoginController.gameObject, "CloseBullentin").AddComponent<BoxCollider>();

		// The buff bar of the game screen, which leaving the game empties.
		ui._gameMsgReceive.Buff = Child(ui._GamePanelController.gameObject, "Buff").AddComponent<BuffController>();

		LeftTopController leftTop = ui._DisplayGround._LeftTopController;
		if (leftTop.VipButtonEffecObj == null)
		{
			leftTop.VipButtonEffecObj = Child(leftTop.gameObject, "VipButtonEffect");
			leftTop.VipButtonEffecObj.SetActive(false);
		}
	}
}
