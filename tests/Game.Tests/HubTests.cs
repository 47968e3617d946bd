using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using InterMsg;
using InterMsg.Client;
using InterSource;
using UnityEngine;
using Xunit;

/// <summary>UIMsgReceive's own jobs: sound fades, spinner, server clock, remote settings, liveness, icons, power, depth.</summary>
public class HubTests
{
	const int ENTER = (int)InterSourceList.uitouimsgtype.ENTER;
	const int CONNECT = (int)InterSourceList.uitouimsgtype.CONNECT;

	UIMsgReceive ui;

	/// <summary>
	/// Clearing the target and auto-login keeps state from earlier tests out; APP_Path is the root
	/// of the cache paths written below.
	/// </summary>
	public HubTests()
	{
		TestUtil.Fresh();
		Global.mInterClient.DestroyTheEnd();
		config.APP_Path = Application.persistentDataPath;
		DisplayMap.mTarget = null;
		DisplayMap.mIsAutoLogin = false;
	}

	/// <summary>
	/// Pass servers: true for tests that need web or game traffic; the final step runs the scene's
	/// first frame before any assertion.
	/// </summary>
	void Build(bool servers = false)
	{
		if (servers) Servers.Start();
		GameScene.Build();
		ui = GameScene.UI;
		EngineLoop.Step(0.02f);
	}

	/// <summary>Signs in at the SDK: the login panel opens over the loading panel.</summary>
	void SignIn()
	{
		// The SDK fake and both UCConfig flags are reset so Login goes through init again.
		UCGameSdk.Reset();
		UCConfig.inited = false;
		UCConfig.logined = false;
		Build(true);
		ui.m_Recieve.Login();
		Assert.True(TestUtil.StepUntil(() => GameObject.Find("UI Root/Login/LoginPanel(Clone)") != null));
	}

	/// <summary>
	/// dir is copied into msgDirection; tests that open panels use it to pass an id.
	/// </summary>
	static void Post(int type, object param, int dir = 0)
	{
		Msgparam msg = new Msgparam();
		msg.msgType = type;
		msg.param = param;
		msg.msgDirection = dir;
		Global.mUIReceive.GetComponent<UIMsgReceive>().netToui(msg);
	}

	static void UiToUi(int type, object param, int dir = 0)
	{
		Msgparam msg = new Msgparam();
		msg.msgType = type;
		msg.param = param;
		msg.msgDirection = dir;
		Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(msg);
	}

	/// <summary>
	/// Builds a liveness payload: the new total, the source type and the gain.
	/// </summary>
	static Dictionary<string, object> Liveness(int all, string type, int add)
	{
		return new Dictionary<string, object> { { "allpoint", all }, { "addtype", type }, { "addpoint", add } };
	}

	[Fact]
	public void MusicFadesInToOneAndResumesTheTenLoopSound()
	{
		PlayerPrefs.SetInt("isGameMusicOn", 1);
		Build(true);
		AudioSource music = ui.GameMusic[0];
		AudioSource tenLoop = ui._tenLoopSound.GetComponent<AudioSource>();
		// The music pref is on, yet the source starts silent and disabled until the settings
		// switch is used.
		Assert.Equal(0f, music.volume);
		Assert.False(music.enabled);
		Assert.False(tenLoop.isPlaying);

		// The settings window's game-music switch turns the music back on.
		UiToUi(2560, null);
		Assert.True(TestUtil.StepUntil(() => GameObject.Find("UI Root/Windows_BG/BGController/SettingPanel(Clone)/GameMusic") != null));
		UICamera.Click(GameObject.Find("UI Root/Windows_BG/BGController/SettingPanel(Clone)/GameMusic"));
		Assert.Equal(0, PlayerPrefs.GetInt("isGameMusicOn"));
		Assert.True(ui.GameMusicUp);
		// After 1.2 s of 0.02 s steps the fade has reached 1, cleared its flag, enabled the source
		// and resumed the ten-loop sound.
		EngineLoop.Run(1.2f, 0.02f);
		Assert.Equal(1f, music.volume);
		Assert.True(music.enabled);
		Assert.False(ui.GameMusicUp);
		Assert.True(tenLoop.isPlaying);

		ui.mDengLuSound.volume = 1f;
		ui.DengLuMusicDown = true;
		// A one-second down fade takes the login sound from 1 to 0.3 and then clears its flag.
		EngineLoop.Run(1f, 0.02f);
		Assert.Equal(0.3f, ui.mDengLuSound.volume);
		Assert.False(ui.DengLuMusicDown);

		// With both flags set, the down fade is dropped and the up fade runs: one 0.02 s step
		// takes 0.3 to 0.32.
		ui.DengLuMusicDown = true;
		ui.DengLuMusicUp = true;
		EngineLoop.Step(0.02f);
		Assert.False(ui.DengLuMusicDown);
		Assert.Equal(0.32f, ui.mDengLuSound.volume, 4);
	}

	[Fact]
	public void SpinnerTurnsEightDegreesOnEachFixedStepOfAtLeastAHundredthOfASecond()
	{
		Build();
		// The build frame has already turned the spinner once, from 360 to 352.
		Assert.Equal(352f, ui.Round.transform.localEulerAngles.z, 2);
		// A 0.02 s frame with fixed steps of 0.005 s yields two 8° turns (352 to 336), not four,
		// so the turns follow hundredths of a second rather than the number of fixed steps.
		Time.fixedDeltaTime = 0.005f;
		EngineLoop.Step(0.02f);
		Assert.Equal(336f, ui.Round.transform.localEulerAngles.z, 2);
	}

	/// <summary>Logs in with the server's clock at hour:minute local time and window 147 enabled.</summary>
	void LogInAt(int hour, int minute)
	{
		Build(true);
		Assert.True(Global.mInterClient.Connect());
		DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
		Global.mInterClient.mMainCharacter = new InterMainPlayer();
		// mLoadtime is the seconds from the local epoch to today at hour:minute; 20:15 shows up as
		// mServerNowTime 2015.
		Global.mInterClient.mMainCharacter.mLoadtime = (int)(DateTime.Today.AddHours(hour).AddMinutes(minute) - epoch).TotalSeconds;
		Global.mInterClient.mEnable_Window["windownid"] = new List<int> { 147 };
		// Setting LoginTime to now makes the time elapsed since login about zero, so the clock
		// reads mLoadtime.
		UIMsgReceive.LoginTime = DateTime.Now.ToUniversalTime().Ticks;
		DisplayMap.mTarget = new GameObject("MainPlayer").AddComponent<DisplayObjectPlayer>();
	}

	[Fact]
	public void ServerClockCountsTheOpenActivitiesAndAsksForTheBossInItsWindow()
	{
		LogInAt(20, 15);
		// Message 4165 opens the activity panel on its HuoDong tab, so the count can also be read
		// from it at 333.
		UiToUi(4165, (int)ActivityController.ActivityType.HuoDong);
		Assert.True(TestUtil.StepUntil(() => ui.BGController.GetComponentInChildren<ActivityController>() != null));
		Post(ENTER, (int)InterSourceList.EnterGame.ENTER_SUCESS);
		List<string> requests = Servers.Current.mRequests;
		// The request list is appended elsewhere, so it is read under its lock; at 20:15 one daily
		// activity is open and the boss relive time is asked for.
		Assert.True(TestUtil.StepUntil(() => { lock (requests) return ui.RCHDCount == 1 && requests.Contains("IconTalk BossReliveTime,,7"); }));
		Assert.Equal(2015, ui.mServerNowTime);
		Assert.Equal("1", ui.littleMap.Label_DisposeFlagNum_HuoDong.text);
		Assert.Equal(1, ui.BGController.GetComponentInChildren<ActivityController>().mActivityNum[147]);
	}

	[Fact]
	public void ScheduleEntriesWithoutADashOrWithBadTimesAreSkipped()
	{
		// Version 9 is above the 3 the server hands out in the cache test below, so the
		// hand-written rchd.xml is used as it stands.
		PlayerPrefs.SetInt("TesewanfaVersion", 9);
		Global.WriteBytes(config.APP_Path + "/cache/data/xml/TesewanfaXml/rchd.xml", System.Text.Encoding.UTF8.GetBytes(
			"<xml><item><time_zone>1900-2100</time_zone></item><item><time_zone>rchd/2000</time_zone></item>" +
			"<item><time_zone>rchd/ab:cd-ef:gh</time_zone></item><item><time_zone>20:00-21:00</time_zone></item>" +
			"<item><time_zone>rchd/20:00-20:15</time_zone></item></xml>"));
		LogInAt(20, 15);
		Post(ENTER, (int)InterSourceList.EnterGame.ENTER_SUCESS);
		Assert.True(TestUtil.StepUntil(() => ui.mServerNowTime == 2015));
		// Of the five entries, only rchd/20:00-20:15 is counted at 20:15.
		Assert.Equal(1, ui.RCHDCount);
	}

	[Fact]
	public void RemoteWingLevelReachesTheWingPanelAndA404IsRetriedOnTheNextConnect()
	{
		SignIn();
		string mainUrl = InterSource.StaticData.MAINURL;
		StringWriter log = new StringWriter();
		TextWriter stdout = Console.Out;
		// Console output is captured to spot the 404 line and is restored in finally, so later
		// tests keep stdout.
		Console.SetOut(log);
		try
		{
			// Pointing MAINURL at a missing folder makes the settings fetch fail, and the wing
			// level keeps its default of 9.
			InterSource.StaticData.MAINURL = mainUrl + "missing/";
			UICamera.Click(GameObject.Find("UI Root/Login/LoginPanel(Clone)/Enter"));
			Assert.True(TestUtil.StepUntil(() => log.ToString().Split('\n').Contains("404 Not Found")));
		}
		finally { Console.SetOut(stdout); }
		InterSource.StaticData.MAINURL = mainUrl;
		Assert.Equal(9, OpenWing().mEnableLevel);

		// After the URL is restored, a CONNECT post retries the fetch; the private
		// mMedal_WingConfirm flag is set once the remote level of 25 has been applied.
		UiToUi(2561, null);
		Post(CONNECT, null);
		FieldInfo confirmed = typeof(UIMsgReceive).GetField("mMedal_WingConfirm", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.True(TestUtil.StepUntil(() => (bool)confirmed.GetValue(ui)));
		Assert.Equal(25, OpenWing().mEnableLevel);
	}

	/// <summary>
	/// Message 8449 opens the wing panel; the component is then looked up under BGController.
	/// </summary>
	Wing OpenWing()
	{
		UiToUi(8449, null);
		Assert.True(TestUtil.StepUntil(() => ui.BGController.GetComponentInChildren<Wing>() != null));
		return ui.BGController.GetComponentInChildren<Wing>();
	}

	[Fact]
	public void NewerTesewanfaListsAreCachedThenThePanelOpens()
	{
		// Version 2 is older than the served one, so opening the panel first downloads the lists,
		// overwriting the junk rchd.xml, and saves version 3.
		PlayerPrefs.SetInt("TesewanfaVersion", 2);
		Build(true);
		string cache = config.APP_Path + "/cache/data/xml/TesewanfaXml/";
		Global.WriteBytes(cache + "rchd.xml", new byte[] { 1, 2, 3 });
		// The param 0 becomes mTeseOrBoss and the direction 5 becomes mOpenID.
		UiToUi(4167, 0, 5);
		Assert.True(TestUtil.StepUntil(() => ui.BGController.GetComponentInChildren<TesewanfaPanel>() != null));
		TesewanfaPanel panel = ui.BGController.GetComponentInChildren<TesewanfaPanel>();
		Assert.Equal(0, panel.mTeseOrBoss);
		Assert.Equal(5, panel.mOpenID);
		Assert.Equal(3, PlayerPrefs.GetInt("TesewanfaVersion"));
		string served = Path.Combine(GameServer.StandIn.ResFolder, "data", "xml", "TesewanfaXml");
		Assert.Equal(File.ReadAllBytes(Path.Combine(served, "rchd.xml")), File.ReadAllBytes(cache + "rchd.xml"));
		Assert.Equal(File.ReadAllBytes(Path.Combine(served, "fbxt.xml")), File.ReadAllBytes(cache + "fbxt.xml"));

		// Not newer: nothing is fetched, and the panel still opens.
		UiToUi(2561, null);
		EngineLoop.Step(0.02f);
		// With version 3 already stored, deleting the cache proves the second open fetches
		// nothing.
		Directory.Delete(cache, true);
		UiToUi(4167, 0, 6);
		Assert.True(TestUtil.StepUntil(() => ui.BGController.GetComponentInChildren<TesewanfaPanel>() != null));
		Assert.Equal(6, ui.BGController.GetComponentInChildren<TesewanfaPanel>().mOpenID);
		Assert.False(File.Exists(cache + "rchd.xml"));
	}

	[Fact]
	public void AFailedVersionFetchStillOpensTheFeatureAndTheBossPanels()
	{
		Build(true);
		// A failing version fetch must still open both the feature panel (4167) and the boss panel
		// (4169).
		StaticData.MAINURL = Servers.Current.WebUrl + "none/";
		UiToUi(4167, 0, 5);
		Assert.True(TestUtil.StepUntil(() => ui.BGController.GetComponentInChildren<TesewanfaPanel>() != null));
		UiToUi(4169, 1, 5);
		Assert.True(TestUtil.StepUntil(() => ui.BOSSPanel != null));
	}

	[Fact]
	public void AMessageWhoseHandlerThrowsIsDroppedAndTheOnesBehindItAreHandled()
	{
		Build();
		// A string where DESTORY_CONNECT expects a status makes its handler throw; the liveness
		// message queued behind it is still applied within two frames.
		Post((int)InterSourceList.uitouimsgtype.DESTORY_CONNECT, "not a status");
		Post((int)InterSourceList.uitouimsgtype.UI_ACTIVITY_LEVELCHANGE, Liveness(120, "task", 0));
		EngineLoop.Frames(2);
		Assert.Equal(120, DisplayMap.mAllActivityLevelPoint);
	}

	[Fact]
	public void LivenessChangeMovesTheClipOrPlaysTheGain()
	{
		Build(true);
		UiToUi(13568, null);
		Assert.True(TestUtil.StepUntil(() => ui.BGController.GetComponentInChildren<LivenessController>() != null));
		UIPanel clip = ui._xmlDataParse.mLivenessPanel;
		// A null liveness payload is ignored.
		Post((int)InterSourceList.uitouimsgtype.UI_ACTIVITY_LEVELCHANGE, null);
		Post((int)InterSourceList.uitouimsgtype.UI_ACTIVITY_LEVELCHANGE, Liveness(110, "task", 0));
		EngineLoop.Step(0.02f);
		Assert.Equal(110, DisplayMap.mAllActivityLevelPoint);
		// A total of 110 with no gain moves the clip straight to -40.
		Assert.Equal(-40f, clip.clipRange.y, 3);
		Assert.Equal("110", ui.BGController.GetComponentInChildren<LivenessController>().mLivenessLab.text);

		// A gain of 55 shows "+55" and records Liveaddpoint; after the 1.1 s animation the clip
		// reaches -20 (total 165) and the label is hidden.
		Post((int)InterSourceList.uitouimsgtype.UI_ACTIVITY_LEVELCHANGE, Liveness(165, "task", 55));
		EngineLoop.Step(0.02f);
		Assert.Equal("+55", ui._xmlDataParse.mLivenessAddLab.text);
		Assert.True(ui._xmlDataParse.mLivenessAddLab.gameObject.activeSelf);
		Assert.Equal(55f, UIMsgReceive.Liveaddpoint);
		EngineLoop.Run(1.1f, 0.02f);
		Assert.Equal(-20f, clip.clipRange.y, 3);
		Assert.False(ui._xmlDataParse.mLivenessAddLab.gameObject.activeSelf);
	}

	[Fact]
	public void ADownloadedIconGoesToTheOpenEquipPanelOnly()
	{
		Build(true);
		// A bonus icon arrives before any equip panel exists; only the equip icon posted while the
		// panel is open reaches mLastIconUrl.
		Post((int)InterSourceList.uitouimsgtype.INIT_ADDBACK, new NetData { type = (int)UpdateMsgType.M_Bonus_Icon, url = "b" });
		UiToUi(1024, null);
		Assert.True(TestUtil.StepUntil(() => ui.BGController.GetComponentInChildren<Equip>() != null));
		Equip equip = ui.BGController.GetComponentInChildren<Equip>();
		Post((int)InterSourceList.uitouimsgtype.INIT_ADDBACK, new NetData { type = (int)UpdateMsgType.M_Equip_Icon, url = "x" });
		EngineLoop.Step(0.02f);
		Assert.Equal("x", equip.mLastIconUrl);
	}

	[Fact]
	public void PowerChangeShowsOneAnimationUnderWindows()
	{
		Build();
		Global.mInterClient.mMainCharacter = new InterMainPlayer();
		Global.mInterClient.mMainCharacter.mAllce = 150;
		int selfStatus = (int)InterSourceList.uitouimsgtype.INIT_SELF_STATUS;
		// A power rise from 100 to 150 puts one animation under Windows at (255, -30, -200) and
		// writes mAllce, 150, to the left-top label.
		Post(selfStatus, new Dictionary<object, object> { { "oldAllce", 100 }, { "newAllce", 150 } });
		EngineLoop.Step(0.02f);
		PowerAnimation[] shown = ui.Windows.GetComponentsInChildren<PowerAnimation>();
		Assert.Single(shown);
		Assert.Equal(100, shown[0].mOldPower);
		Assert.Equal(150, shown[0].mNewPower);
		Assert.Equal(new Vector3(255, -30, -200), shown[0].transform.localPosition);
		Assert.Equal("150", ui._DisplayGround._LeftTopController.mPower.text);

		// An old power of 0 and an unchanged power both leave the single existing animation alone.
		Post(selfStatus, new Dictionary<object, object> { { "oldAllce", 0 }, { "newAllce", 150 } });
		Post(selfStatus, new Dictionary<object, object> { { "oldAllce", 150 }, { "newAllce", 150 } });
		EngineLoop.Step(0.02f);
		Assert.Single(ui.Windows.GetComponentsInChildren<PowerAnimation>());

		// A further rise to 170 still leaves one animation, now showing 170.
		Post(selfStatus, new Dictionary<object, object> { { "oldAllce", 150 }, { "newAllce", 170 } });
		EngineLoop.Frames(2);
		shown = ui.Windows.GetComponentsInChildren<PowerAnimation>();
		Assert.Single(shown);
		Assert.Equal(170, shown[0].mNewPower);
	}

	[Fact]
	public void LoadingBarIsPinnedAtItsDepthAndAPlainObjectIsLeftAlone()
	{
		SignIn();
		Assert.True(TestUtil.StepUntil(() => GameObject.Find("UI Root/Login/Loading") != null));
		GameObject loading = GameObject.Find("UI Root/Login/Loading");
		// With depth 5 the panel is pinned to a StartAt render queue of 3005 and its loading flag
		// is set.
		ui.ShowLoadingBar(1, 5);
		UIPanel p = loading.GetComponent<UIPanel>();
		Assert.Equal(5, p.depth);
		Assert.Equal(UIPanel.RenderQueue.StartAt, p.renderQueue);
		Assert.Equal(3005, p.startingRenderQueue);
		Assert.True(loading.GetComponent<LoadingPanel>().mLoading);
		// SetDepth with 0 as its last argument returns the panel to the Automatic queue.
		ui.SetDepth(loading, 7, 0);
		Assert.Equal(UIPanel.RenderQueue.Automatic, p.renderQueue);

		GameObject plain = new GameObject("Plain");
		// An object without a UIPanel gets none added.
		ui.SetDepth(plain, 5, 1);
		Assert.Null(plain.GetComponent<UIPanel>());
	}
}
