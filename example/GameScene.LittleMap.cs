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
		hud.SetActive(false);
		hud.transform.localPosition = new Vector3(500, 280, 0);
		LittleMap map = hud.AddComponent<LittleMap>();
		map._UiMsgReceive = ui;
		map.GameCamera = Camera.main.transform;
		ui.littleMap = map;
		ui._LoginController.LittleMap = hud;

		// The left-top panel is also the rotary's; its mail count feeds the HuoDong badge.
		if (ui.Rotary._LeftTopController == null)
		{
			ui.Rotary._LeftTopController = ui._DisplayGround._LeftTopController;
		}
		if (ui.Rotary._LeftTopController.mEmailNumLab == null)
		{
			ui.Rotary._LeftTopController.mEmailNumLab = Label(ui.Rotary._LeftTopController.gameObject, "EmailNum");
		}

		GameObject panel = Child(hud, "MapPanel");
		map.mMapPanel = panel;
		map.Frame = Child(panel, "Frame").transform;
		map.Label_MapName = Label(panel, "MapName");
		map.Label_Coordinate = Label(panel, "Coordinate");
		map.LocalTime = Label(panel, "LocalTime");
		GameObject battery = Child(panel, "Battery");
		map.BatteryFull = battery.AddComponent<UISprite>();
		map.BatteryFull.spriteName = "dianliang";
		map.BatteryPower = battery.AddComponent<UISlider>();
		map.BatteryPower.foregroundWidget = Child(battery, "Power").AddComponent<UISprite>();
		map.packUpButtonBg = HudButton(panel, "PackUpButton", map, "PickUpMapPanel").AddComponent<UISprite>();
		map.HibeOtherButtonBg = Child(panel, "HibeOtherButton").AddComponent<UISprite>();
		HudButton(panel, "NpcMapButton", map, "NpcMap");
		HudButton(panel, "SoundButton", map, "ClickSound");
		map.mLeaveButton = HudButton(panel, "LeaveButton", map, "ClickLeaveButton");
		map.mLeaveButton.SetActive(false);

		map.PickUpButton = HudButton(hud, "PickUpButton", map, "PickUpMapPanel");
		map.PickUpButton.AddComponent<BoxCollider>();
		map.PickUpButton.SetActive(false);

		map.mLeaveTips = Child(hud, "LeaveTips");
		map.mLeaveTips.SetActive(false);
		HudButton(map.mLeaveTips, "SureButton", map, "SureLeaveFB");
		HudButton(map.mLeaveTips, "CancelButton", map, "CancelTips");

		// The four reward buttons, each with its count and two glow effects.
		GameObject rewards = Child(hud, "Rewards");
		GameObject huoDong = HudButton(rewards, "HuoDong", map, "Activity");
		map.Label_DisposeFlagNum_HuoDong = Label(huoDong, "Num");
		map.VipButtonEffectObj_HuoDong = Child(huoDong, "Effect");
		map.VipButtonEffectT_HuoDong = Child(huoDong, "EffectT");
		GameObject liBao = HudButton(rewards, "LiBao", map, "Activity_LiBao");
		map.Label_DisposeFlagNum_LiBao = Label(liBao, "Num");
		map.VipButtonEffectObj_LiBao = Child(liBao, "Effect");
		map.VipButtonEffectT_LiBao = Child(liBao, "EffectT");
		GameObject fuLi = HudButton(rewards, "FuLi", map, "Activity_FuLi");
		map.Label_DisposeFlagNum_FuLi = Label(fuLi, "Num");
		map.VipButtonEffectObj_FuLi = Child(fuLi, "Effect");
		map.VipButtonEffectT_FuLi = Child(fuLi, "EffectT");
		GameObject chongZhi = HudButton(rewards, "ChongZhi", map, "Activity_ChongZhi");
		map.Label_DisposeFlagNum_ChongZhi = Label(chongZhi, "Num");
		map.VipButtonEffectObj_ChongZhi = Child(chongZhi, "Effect");
		map.VipButtonEffectT_ChongZhi = Child(chongZhi, "EffectT");
		HudButton(rewards, "Boss", map, "Activity_Boss");
		HudButton(rewards, "XunBao", map, "Activity_XunBao");

		// The countdown and offer buttons, shown by LittleMap as their states come.
		GameObject buttons = Child(hud, "Buttons");
		map.OffTimeButton = HudButton(buttons, "OffTimeButton", map, "OpenOffLine");
		map.OffTimeLabel = Label(map.OffTimeButton, "Time");
		map.SiHuoButton = HudButton(buttons, "SiHuoButton", map, "OpenSiHuo");
		map.mSiHuoTimeLabel = Label(map.SiHuoButton, "Time");
		map.mOnlineButton = HudButton(buttons, "OnlineButton", map, "OpenOnline");
		map.mOnlineTimeObj = Child(buttons, "OnlineTime");
		map.mOnlineLabel = Label(map.mOnlineTimeObj, "Time");
		map.mKaiFuYouLiButton = HudButton(buttons, "KaiFuYouLiButton", map, "OpenKaiFuYouLi");
		map.mShenQiShenJiaButton = HudButton(buttons, "ShenQiShenJiaButton", map, "OpenShenQiShenJia");
		map.mZhongJiJiNengButton = HudButton(buttons, "ZhongJiJiNengButton", map, "OpenZhongJiJiNeng");
		map.shouchonglibao = HudButton(buttons, "ShouChongLiBao", map, "OpenShouchonglibao");
		map.chaozhilibao = HudButton(buttons, "ChaoZhiLiBao", map, "OpenChaozhilibao");
		foreach (GameObject button in new[] { map.OffTimeButton, map.SiHuoButton, map.mOnlineButton, map.mOnlineTimeObj,
			map.mKaiFuYouLiButton, map.mShenQiShenJiaButton, map.mZhongJiJiNengButton, map.shouchonglibao, map.chaozhilibao })
		{
			button.SetActive(false);
		}
		map.mActivityGrid = Child(hud, "ActivityGrid").AddComponent<UIGrid>();
		map.mActivityLittleGrid = Child(hud, "ActivityLittleGrid").AddComponent<UIGrid>();
		map.mActivityLittleGrid.gameObject.SetActive(false);
	}

	/// <summary>A button under parent that calls the HUD's method when clicked.</summary>
	static GameObject HudButton(GameObject parent, string name, LittleMap map, string method)
	{
		GameObject button = Child(parent, name);
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = map.gameObject;
		message.functionName = method;
		return button;
	}
}
