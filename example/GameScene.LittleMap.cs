/*
 * Builds the minimap HUD as a child of the UI root and fills the LittleMap component's inspector
 * fields. Every button made here sends its UIButtonMessage to the hud object, so clicks arrive as
 * messages to the components on hud, which include LittleMap. It reads ui._LoginController,
 * ui.Rotary and ui._DisplayGround with its left-top controller, so it must run after Build has set
 * those. Each reward button gets a Num label and two effect children, while the countdown and
 * offer buttons start hidden.
 */
using UnityEngine;

public static partial class GameScene
{
	/// <summary>
	/// The HUD beside the minimap (LittleMap) at the top right: the map panel with the map name,
	/// coordinates, clock and battery, the reward and countdown buttons, the pick-up button that
	/// brings the slid-away panel back, and the leave-dungeon confirmation. It stays hidden until
	/// the game is entered (LoginController shows it).
	/// </summary>
	static partial void BuildLittleMap(UIMsgReceive ui)
	{
		GameObject hud = Child(ui.gameObject, "LittleMap");
		// Keeps the HUD hidden when the UI root is activated at the end of Build.
		hud.SetActive(false);
		// Relative to the UI root, whose anchors sit at ±640 and ±360, this puts the HUD near the
		// top-right corner.
		hud.transform.localPosition = new Vector3(500, 280, 0);
		LittleMap map = hud.AddComponent<LittleMap>();
		map._UiMsgReceive = ui;
		// Camera.main finds the camera Build tagged "MainCamera" first, so that tag must be set
		// before this builder runs.
		map.GameCamera = Camera.main.transform;
		ui.littleMap = map;
		// The hub holds the component and the login controller holds the object, so both can reach
		// the HUD.
		ui._LoginController.LittleMap = hud;

		// The left-top panel is also the rotary's; its mail count feeds the HuoDong badge.
		if (ui.Rotary._LeftTopController == null)
		{
			// Filled only when empty, so the rotary then shares the display ground's
			// LeftTopController instead of getting a second one.
			ui.Rotary._LeftTopController = ui._DisplayGround._LeftTopController;
		}
		if (ui.Rotary._LeftTopController.mEmailNumLab == null)
		{
			// Made only if no earlier step made it, so the EmailNum label exists just once.
			ui.Rotary._LeftTopController.mEmailNumLab = Label(ui.Rotary._LeftTopController.gameObject, "EmailNum");
		}

		GameObject panel = Child(hud, "MapPanel");
		map.mMapPanel = panel;
		map.Frame = Child(panel, "Frame").transform;
		map.Label_MapName = Label(panel, "MapName");
		map.Label_Coordinate = Label(panel, "Coordinate");
		map.LocalTime = Label(panel, "LocalTime");
		GameObject battery = Child(panel, "Battery");
		// The sprite and the slider share the Battery object; the slider fills its Power child's
		// sprite to its value.
		map.BatteryFull = battery.AddComponent<UISprite>();
		map.BatteryFull.spriteName = "dianliang";
		map.BatteryPower = battery.AddComponent<UISlider>();
		map.BatteryPower.foregroundWidget = Child(battery, "Power").AddComponent<UISprite>();
		// The pack-up button inside the panel and the pick-up button outside it send the same
		// PickUpMapPanel message.
		map.packUpButtonBg = Button(panel, "PackUpButton", hud, "PickUpMapPanel").AddComponent<UISprite>();
		map.HibeOtherButtonBg = Child(panel, "HibeOtherButton").AddComponent<UISprite>();
		Button(panel, "NpcMapButton", hud, "NpcMap");
		Button(panel, "SoundButton", hud, "ClickSound");
		map.mLeaveButton = Button(panel, "LeaveButton", hud, "ClickLeaveButton");
		map.mLeaveButton.SetActive(false);

		map.PickUpButton = Button(hud, "PickUpButton", hud, "PickUpMapPanel");
		// The only button in this builder that gets a BoxCollider here.
		map.PickUpButton.AddComponent<BoxCollider>();
		map.PickUpButton.SetActive(false);

		map.mLeaveTips = Child(hud, "LeaveTips");
		map.mLeaveTips.SetActive(false);
		// The confirm and cancel clicks go to hud, not to the tips object they sit on.
		Button(map.mLeaveTips, "SureButton", hud, "SureLeaveFB");
		Button(map.mLeaveTips, "CancelButton", hud, "CancelTips");

		// The four reward buttons, each with its count and two glow effects.
		GameObject rewards = Child(hud, "Rewards");
		GameObject huoDong = Button(rewards, "HuoDong", hud, "Activity");
		map.Label_DisposeFlagNum_HuoDong = Label(huoDong, "Num");
		map.VipButtonEffectObj_HuoDong = Child(huoDong, "Effect");
		map.VipButtonEffectT_HuoDong = Child(huoDong, "EffectT");
		GameObject liBao = Button(rewards, "LiBao", hud, "Activity_LiBao");
		map.Label_DisposeFlagNum_LiBao = Label(liBao, "Num");
		map.VipButtonEffectObj_LiBao = Child(liBao, "Effect");
		map.VipButtonEffectT_LiBao = Child(liBao, "EffectT");
		GameObject fuLi = Button(rewards, "FuLi", hud, "Activity_FuLi");
		map.Label_DisposeFlagNum_FuLi = Label(fuLi, "Num");
		map.VipButtonEffectObj_FuLi = Child(fuLi, "Effect");
		map.VipButtonEffectT_FuLi = Child(fuLi, "EffectT");
		GameObject chongZhi = Button(rewards, "ChongZhi", hud, "Activity_ChongZhi");
		map.Label_DisposeFlagNum_ChongZhi = Label(chongZhi, "Num");
		map.VipButtonEffectObj_ChongZhi = Child(chongZhi, "Effect");
		map.VipButtonEffectT_ChongZhi = Child(chongZhi, "EffectT");
		// Boss and XunBao get no count label or effects, unlike the four buttons above.
		Button(rewards, "Boss", hud, "Activity_Boss");
		Button(rewards, "XunBao", hud, "Activity_XunBao");

		// The countdown and offer buttons, shown by LittleMap as their states come.
		GameObject buttons = Child(hud, "Buttons");
		map.OffTimeButton = Button(buttons, "OffTimeButton", hud, "OpenOffLine");
		map.OffTimeLabel = Label(map.OffTimeButton, "Time");
		map.SiHuoButton = Button(buttons, "SiHuoButton", hud, "OpenSiHuo");
		map.mSiHuoTimeLabel = Label(map.SiHuoButton, "Time");
		map.mOnlineButton = Button(buttons, "OnlineButton", hud, "OpenOnline");
		// OnlineTime is a plain child holding the online timer's label, not a button, yet it is
		// hidden with the buttons below.
		map.mOnlineTimeObj = Child(buttons, "OnlineTime");
		map.mOnlineLabel = Label(map.mOnlineTimeObj, "Time");
		map.mKaiFuYouLiButton = Button(buttons, "KaiFuYouLiButton", hud, "OpenKaiFuYouLi");
		map.mShenQiShenJiaButton = Button(buttons, "ShenQiShenJiaButton", hud, "OpenShenQiShenJia");
		map.mZhongJiJiNengButton = Button(buttons, "ZhongJiJiNengButton", hud, "OpenZhongJiJiNeng");
		map.shouchonglibao = Button(buttons, "ShouChongLiBao", hud, "OpenShouchonglibao");
		map.chaozhilibao = Button(buttons, "ChaoZhiLiBao", hud, "OpenChaozhilibao");
		foreach (GameObject button in new[] { map.OffTimeButton, map.SiHuoButton, map.mOnlineButton, map.mOnlineTimeObj,
			map.mKaiFuYouLiButton, map.mShenQiShenJiaButton, map.mZhongJiJiNengButton, map.shouchonglibao, map.chaozhilibao })
		{
			button.SetActive(false);
		}
		map.mActivityGrid = Child(hud, "ActivityGrid").AddComponent<UIGrid>();
		map.mActivityLittleGrid = Child(hud, "ActivityLittleGrid").AddComponent<UIGrid>();
		// Only the little activity grid starts hidden; the main grid stays visible.
		map.mActivityLittleGrid.gameObject.SetActive(false);
	}
}
