/*
 * Build makes the scene in the order the scripts' wake-up needs. The main camera, the loader
 * object and the Game object with its two data scripts come first. The UI root is then built
 * inactive, the hub's fields are filled and the area builders run; only after that is the root
 * activated. The area builders read fields that Build sets before calling them, and BuildDevice
 * reads config.serverRes, so the server settings must be set before Build, as Program does. Child,
 * Button, Label, Anchor and Sound make a named child and add its usual component.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the objects that the game's scene holds, with the inspector fields that the scripts
/// read, and adds the scripts to them: the engine's part of loading the scene.
/// </summary>
public static partial class GameScene
{
	/// <summary>The UI hub of the scene built last.</summary>
	public static UIMsgReceive UI;

	public static GameObject Build()
	{
		EngineLoop.Reset();

		// The game camera and the loader object exist before the UI hub wakes up.
		GameObject mainCamera = new GameObject("Main Camera");
		// Camera.main finds this object by its tag, and BuildLittleMap reads Camera.main.
		mainCamera.tag = "MainCamera";
		Camera gameCamera = mainCamera.AddComponent<Camera>();
		GrayscaleEffect grayscale = mainCamera.AddComponent<GrayscaleEffect>();
		// Starts switched off; the hub holds it as _GameCameraEffect.
		grayscale.enabled = false;

		GameObject afRecieve = new GameObject("AF_Recieve");
		afRecieve.AddComponent<AfAssetLoader>();
		Recieve recieve = afRecieve.AddComponent<Recieve>();

		GameObject game = new GameObject("Game");
		// Game stays inactive while its scripts are added and filled, then is activated, so
		// XmlDataParse and GameMsgReceive wake with their references set and before the UI hub
		// does.
		game.SetActive(false);
		XmlDataParse xml = game.AddComponent<XmlDataParse>();
		// BuildTasks later points this field at the first task row, L0.
		xml.mLeftTaskLabel = Child(game, "LeftTaskLabel").AddComponent<UILabel>();
		xml.TaskButtonBG = Child(game, "TaskButtonBG").AddComponent<UISprite>();
		xml.TeamButtonBG = Child(game, "TeamButtonBG").AddComponent<UISprite>();
		// BuildEffects puts the LivenessAdd label under this panel.
		xml.mLivenessPanel = Child(game, "LivenessClip").AddComponent<UIPanel>();
		GameMsgReceive gameMsgReceive = game.AddComponent<GameMsgReceive>();
		game.SetActive(true);

		// The UI root and the hub with its inspector fields; it wakes up when it is activated.
		GameObject uiRoot = new GameObject("UI Root");
		// Inactive for the rest of Build, so the hub and every script under it wake only when the
		// root is activated at the end.
		uiRoot.SetActive(false);
		UIMsgReceive ui = uiRoot.AddComponent<UIMsgReceive>();
		// Set at once, so the static field points at this hub from here on.
		UI = ui;
		uiRoot.AddComponent<AudioSource>();

		GameObject uiCameraObject = Child(uiRoot, "Camera");
		ui._Camera = uiCameraObject.AddComponent<Camera>();
		ui._UICamera = uiCameraObject.AddComponent<UICamera>();
		ui._GameCameraEffect = grayscale;
		ui.m_Recieve = recieve;
		ui._xmlDataParse = xml;
		ui._gameMsgReceive = gameMsgReceive;

		// The left and right anchors sit 640 units either side of the centre, and the top and
		// bottom ones 360 above and below.
		ui.CenterAnchor = Anchor(uiRoot, "CenterAnchor", 0, 0);
		ui.leftAnchor = Anchor(uiRoot, "LeftAnchor", -640, 0);
		ui.rightAnchor = Anchor(uiRoot, "RightAnchor", 640, 0);
		ui.TopAnchor = Anchor(uiRoot, "TopAnchor", 0, 360);
		ui.DownAnchor = Anchor(uiRoot, "DownAnchor", 0, -360);

		ui.Windows = Child(uiRoot, "Windows");
		ui.Windows.AddComponent<UIPanel>();
		ui.Windows_BG = Child(uiRoot, "Windows_BG").transform;
		ui.Windows_BG.localPosition = new Vector3(0, 0, -50);
		GameObject bg = Child(ui.Windows_BG.gameObject, "BGController");
		ui.BGController = bg;
		BGController bgController = bg.AddComponent<BGController>();
		bgController.mFrameBG = Child(bg, "FrameBG").AddComponent<UISprite>();
		bgController.mInnerBG = Child(bg, "InnerBG").AddComponent<UISprite>();
		bgController.mTitleBG = Child(bg, "TitleBG");
		bgController.mLeftBG = Child(bg, "LeftBG");
		bgController.mRightBG = Child(bg, "RightBG");
		ui._BGController = bgController;
		ui.Login = Child(uiRoot, "Login").transform;
		ui.Login.gameObject.AddComponent<UIPanel>();
		ui.LeftPanel = Child(uiRoot, "LeftPanel").transform;

		ui.JiaZai = Child(uiRoot, "JiaZai");
		ui.JiaZai.AddComponent<UIPanel>();
		ui.Round = Child(ui.JiaZai, "Round");
		ui.FCM = Child(uiRoot, "FCM");
		ui.FCM.AddComponent<UIPanel>();
		ui.FCM.SetActive(false);
		ui.DieExp = Child(uiRoot, "DieExp");
		ui.DieExp.SetActive(false);
		ui.mPopupParent = Child(uiRoot, "PopupParent");
		ui.mTaskTips = Child(uiRoot, "TaskTips");
		ui.mTaskTips.SetActive(false);
		GameObject left = Child(uiRoot, "Left");
		ui.LeftTaskPanel = Child(left, "LeftTaskPanel");
		Child(left, "2_ShouFang");
		ui.mChinaLimitTipsLab = Label(uiRoot, "ChinaLimitTips");

		GameObject panelOut = Child(uiRoot, "GamePanelOut");
		panelOut.AddComponent<BoxCollider>();
		ui._GamePanelOut = panelOut.AddComponent<GamePanelOut>();
		GameObject gamePanel = Child(uiRoot, "GamePanel");
		ui._GamePanelController = gamePanel.AddComponent<GamePanelController>();
		// 480 right and 320 down inside the game panel.
		ui._GamePanelController.rotaryAnchor = Anchor(gamePanel, "RotaryAnchor", 480, -320);

		GameObject tip = Child(uiRoot, "ItemTipPanel");
		ItemTipPanel itemTip = tip.AddComponent<ItemTipPanel>();
		itemTip.mNameLab = Label(tip, "Name");
		itemTip.mDespLab = Label(tip, "Desp");
		itemTip.mIcon = Child(tip, "Icon").AddComponent<UITexture>();
		ui.itemTipPanel = itemTip;

		// BuildLittleMap fills this rotary's LeftTopController.
		ui.Rotary = Child(gamePanel, "Rotary").AddComponent<RotaryContrillers>();
		ui.Joystick = Child(gamePanel, "Joystick").AddComponent<UIJoystick>();
		ui.OplayerS = Child(uiRoot, "OtherPlayerStatus").AddComponent<OtherPlayerStatus>();
		ui.mShortcutBar = Child(gamePanel, "ShortcutBar").AddComponent<ShortcutBarController>();
		ui._ChatMessage = Child(gamePanel, "ChatMessage").AddComponent<ChatMessage>();
		ui._DisplayGround = Child(uiRoot, "DisplayGround").AddComponent<DisplayGround>();
		// BuildLogin, BuildLittleMap and BuildEffects all add to this LeftTopController.
		ui._DisplayGround._LeftTopController = Child(ui._DisplayGround.gameObject, "LeftTop").AddComponent<LeftTopController>();
		ui._DisplayGround.EXP = Child(ui._DisplayGround.gameObject, "EXP").AddComponent<ExpController>();
		ui._LevelUpHDTSSound = Child(uiRoot, "LevelUpHDTSSound").AddComponent<LevelUpHDTSSound>();
		// A second effect on the same main camera, held in a field apart from _GameCameraEffect.
		ui.GameCameraEffect = mainCamera.AddComponent<CameraEffect>();
		ui.mHotKey = Child(uiRoot, "HotKey").AddComponent<VMHotkey>();
		ui.FunPreNotice = Child(gamePanel, "FunPreNotice").AddComponent<FunPreNotice>();
		ui.confirmWindow = Child(uiRoot, "ConfirmWindow").AddComponent<ConfirmWindow>();

		GameObject dialog = Child(uiRoot, "Dialog");
		dialog.SetActive(false);
		ui._dialogController = dialog.AddComponent<DialogController>();
		GameObject dialogSpecial = Child(uiRoot, "DialogSpecial");
		dialogSpecial.SetActive(false);
		ui._dialogControllerSpecial = dialogSpecial.AddComponent<NewDialogControllerSpecial>();

		GameObject login = Child(uiRoot, "LoginController");
		LoginController loginController = login.AddComponent<LoginController>();
		loginController.tipsText = Label(login, "TipsText");
		loginController.mAuthenTips = Child(login, "AuthenTips");
		loginController.mAuthenTips.SetActive(false);
		loginController.mServerFullTips = Child(login, "ServerFullTips");
		loginController.mServerFullTips.SetActive(false);
		loginController.BullentinPanel = Child(login, "BullentinPanel");
		loginController.BullentinPanel.SetActive(false);
		// The same GamePanel that Build hides at its end.
		loginController.GameCon = gamePanel;
		// BuildLogin puts the sign-in button under this background.
		loginController.mBg = Child(login, "Bg");
		ui._LoginController = loginController;

		// Sounds: the login music, the game music, the ten-loop sound and the forge voice.
		GameObject sounds = Child(uiRoot, "Sounds");
		ui._DengLuSound = Sound<DengLuSound>(sounds, "DengLuSound");
		// Sound adds the AudioSource before the script, so this finds that source.
		ui.mDengLuSound = ui._DengLuSound.GetComponent<AudioSource>();
		ui._tenLoopSound = Sound<TenLoopSound>(sounds, "TenLoopSound");
		ui._sceneSound = Sound<SceneSound>(sounds, "SceneSound");
		ui._UseItemSound = Sound<UseItemSound>(sounds, "UseItemSound");
		// Holds the scene sound's source alone.
		ui.GameMusic = new List<AudioSource> { ui._sceneSound.GetComponent<AudioSource>() };
		ui._smelterTipsSound = SmelterTips(sounds);
		// These clips carry only a name and no samples.
		ui._button = new AudioClip { name = "button" };
		ui._interface = new AudioClip { name = "interface" };
		ui.mTabClickSound = new AudioClip { name = "tabclick" };

		// These scripts and BuildTasks' task list share LeftTaskPanel as their parent.
		SmallScripts(ui.LeftTaskPanel);
		// Each builder reads fields set above, for example BuildEffects needs _tenLoopSound and
		// the liveness panel, so these calls must stay after those assignments.
		BuildLogin(ui);
		BuildLittleMap(ui);
		BuildTasks(ui);
		BuildNotices(ui);
		BuildDevice(ui);
		BuildEffects(ui);

		// Activating the root wakes the hub and everything active under it, GamePanel included.
		uiRoot.SetActive(true);
		// The sign-in screen: the game's panel shows on entering the game (LoginController).
		gamePanel.SetActive(false);
		// The returned root is the same object the static UI field's hub sits on.
		return uiRoot;
	}

	// The parts of the scene by area, each in its own file.
	static partial void BuildLogin(UIMsgReceive ui);
	static partial void BuildLittleMap(UIMsgReceive ui);
	static partial void BuildTasks(UIMsgReceive ui);
	static partial void BuildNotices(UIMsgReceive ui);
	static partial void BuildDevice(UIMsgReceive ui);
	static partial void BuildEffects(UIMsgReceive ui);

	/// <summary>The scripts of the task side bar and the sign-in and font labels.</summary>
	static void SmallScripts(GameObject parent)
	{
		GameObject trace = Child(parent, "TaskTrace");
		trace.AddComponent<TaskTraceController>().mIndicate = Child(trace, "Indicate");
		GameObject hand = Child(parent, "TaskTipsHand");
		hand.AddComponent<TaskTipsHand>().mHandPoint = Child(hand, "HandPoint");
		GameObject tips = Child(parent, "TaskTipsArrow");
		TaskTipsController tipsController = tips.AddComponent<TaskTipsController>();
		tipsController.mTarget = Child(tips, "Target");
		tipsController.mOffsetY = 30f;
		tipsController.mLoopMoveBack = true;
		GameObject arrow = Child(parent, "Arrow");
		// Moves by 20, where the task rows' arrows use -20.
		arrow.AddComponent<TweenArrow>().x = 20;

		GameObject scroll = Child(parent, "EveryDayScroll");
		UIScrollBar bar = scroll.AddComponent<UIScrollBar>();
		bar.foregroundWidget = Child(scroll, "Foreground").AddComponent<UISprite>();
		scroll.AddComponent<EveryDayScroll>();

		GameObject fonts = Child(parent, "FontLabels");
		// Each font script gets its own one-label list, and all of them sit on FontLabels.
		fonts.AddComponent<FontTest>().mLabelList = new List<UILabel> { Label(fonts, "Font14") };
		fonts.AddComponent<LiBaoMoneyFont>().mLabelList = new List<UILabel> { Label(fonts, "LiBaoMoney") };
		fonts.AddComponent<SCFont>().mLabelList = new List<UILabel> { Label(fonts, "ShouChong") };
		fonts.AddComponent<QiangHuaFont>().mLabelList = new List<UILabel> { Label(fonts, "QiangHua") };
		fonts.AddComponent<UpGradeFont>().mLabelList = new List<UILabel> { Label(fonts, "UpGrade") };
		fonts.AddComponent<Notification>();
	}

	static SmelterTipsSound SmelterTips(GameObject parent)
	{
		GameObject smelter = Child(parent, "SmelterTipsSound");
		// The AudioSource is added before the script, as Sound does.
		smelter.AddComponent<AudioSource>();
		SmelterTipsSound sound = smelter.AddComponent<SmelterTipsSound>();
		sound.audio001 = Clip("audio001"); sound.audio002 = Clip("audio002");
		sound.audio003 = Clip("audio003"); sound.audio004 = Clip("audio004");
		sound.audio005 = Clip("audio005"); sound.audio006 = Clip("audio006");
		sound.audio007 = Clip("audio007"); sound.audio008 = Clip("audio008");
		return sound;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		// Passing false keeps the new object's identity local transform, so it sits at the
		// parent's origin and callers set localPosition themselves.
		g.transform.SetParent(parent.transform, false);
		return g;
	}

	/// <summary>A button under parent whose click sends method to target.</summary>
	static GameObject Button(GameObject parent, string name, GameObject target, string method)
	{
		// Adds no collider; callers that need one add a BoxCollider.
		GameObject button = Child(parent, name);
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = method;
		return button;
	}

	static UILabel Label(GameObject parent, string name)
	{
		return Child(parent, name).AddComponent<UILabel>();
	}

	static UIAnchor Anchor(GameObject parent, string name, float x, float y)
	{
		UIAnchor anchor = Child(parent, name).AddComponent<UIAnchor>();
		// Sets only the position; the anchor's own settings keep their defaults.
		anchor.transform.localPosition = new Vector3(x, y, 0);
		return anchor;
	}

	static T Sound<T>(GameObject parent, string name) where T : Component
	{
		GameObject g = Child(parent, name);
		g.AddComponent<AudioSource>();
		// Returns the script, not the object; callers reach its source with
		// GetComponent<AudioSource>.
		return g.AddComponent<T>();
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}
