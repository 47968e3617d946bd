/*
 * Tests how the game's UI reacts to messages and engine frames: update offers from the SDK,
 * battery and the quit key, local reminders around pause and quit, and animated panels. Each test
 * starts from the state built by the constructor, and Dispose calls DestroyTheEnd on the global
 * client. Messages reach the UI object through Post, Talk and UiToUi. Time moves only through
 * EngineLoop steps, so the tests wait with StepUntil, Frames or Run before they assert on panels
 * that are created later or on tweens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.brivania.library;
using InterMsg.Client;
using InterSource;
using UnityEngine;
using Xunit;

public class DeviceAndEffectsTests : IDisposable
{
	UIMsgReceive mUI;

	/// <summary>
	/// The two frames at the end let the freshly built scene go through its first updates before
	/// any test sends a message.
	/// </summary>
	public DeviceAndEffectsTests()
	{
		TestUtil.Fresh();
		SupportClass.Reset();
		UCGameSdk.Reset();
		Servers.Start();
		GameScene.Build();
		mUI = GameScene.UI;
		EngineLoop.Frames(2);
	}

	public void Dispose() { Global.mInterClient.DestroyTheEnd(); }

	/// <summary>
	/// Steps one 0.02-second frame right after the message, so the UI has handled it by the time
	/// the caller asserts.
	/// </summary>
	void Post(int type, object param, int dir = 0)
	{
		mUI.netToui(new Msgparam { msgType = type, param = param, msgDirection = dir });
		EngineLoop.Step(0.02f);
	}

	void Talk(int window, int talk, string msg)
	{
		Post((int)InterSourceList.uitouimsgtype.INIT_NPC_TALK_BEGIN,
			new Dictionary<object, object> { { "windowid", window }, { "talkid", talk }, { "msg", msg } });
	}

	/// <summary>
	/// Unlike Post, this steps no frame, so callers wait with StepUntil or Frames themselves.
	/// </summary>
	void UiToUi(int type, int dir = 0)
	{
		mUI.uiToui(new Msgparam { msgType = type, msgDirection = dir });
	}

	/// <summary>
	/// The path is looked up below root by transform.Find, for example "Items/Mount2".
	/// </summary>
	static void Click(GameObject root, string path) { UICamera.Click(root.transform.Find(path).gameObject); }

	[Fact]
	public void UcLoginReplyOffersTheUpdateOfTheUcLinkOnce()
	{
		EngineLoop.Frames(3);
		mUI.m_Recieve.Login();
		Assert.True(TestUtil.StepUntil(() => SupportClass.mUpdateOffers.Count > 0));
		// Running half a second past the first offer gives a repeated offer time to arrive, so
		// Assert.Single proves there was only one.
		EngineLoop.Run(0.5f);
		string[] offer = Assert.Single(SupportClass.mUpdateOffers);
		Assert.Equal("1.0.5", offer[0]);
		Assert.EndsWith("/b.apk", offer[1]);
		Assert.Equal("fix", offer[2]);
	}

	[Fact]
	public void BadUpdateFilesOfferNothingAndThrowNothing()
	{
		string dir = Application.persistentDataPath;
		File.WriteAllText(Path.Combine(dir, "cut.xml"), "<info><version>1.0.5</version><descr");
		File.WriteAllText(Path.Combine(dir, "noid.xml"), "<info><version>1.0.5</version><description>fix</description><url id=\"0\">a.apk</url></info>");
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			// The three sources are a missing file on the resource server, a truncated XML file
			// and an XML file whose url element has id 0.
			foreach (string url in new[] { config.serverRes + "update/missing.xml", "file://" + Path.Combine(dir, "cut.xml"), "file://" + Path.Combine(dir, "noid.xml") })
			{
				SupportClass.mUpdateUrl = url;
				SDKApi.update(mUI.m_Recieve, "1");
			}
			// The predicate is never true, so this runs all 1000 steps of 0.02 s, which is 20 s of
			// game time, for the fetches to finish.
			TestUtil.StepUntil(() => false, 0.02f, 1000);
		}
		finally { Console.SetOut(console); }
		Assert.Empty(SupportClass.mUpdateOffers);
		Assert.DoesNotContain("SDKApi", log.ToString());
	}

	[Fact]
	public void BatteryIsTheDevicesAndEscapeAsksToQuitOnce()
	{
		SupportClass.mBattery = 0.15f;
		Assert.Equal(0.15f, SDKApi.getBatteryPercent());
		// The press is seen as down in the next frame, and three frames give repeated chances, yet
		// exactly one quit-dialog call may reach the activity.
		Input.Press(KeyCode.Escape);
		EngineLoop.Frames(3);
		Assert.Equal(new[] { "A_QuitDialog" }, com.unity3d.player.UnityPlayer.currentActivity.mCalls);
	}

	[Fact]
	public void DailyRemindersAndTheTreasureReminderFollowPauseAndQuit()
	{
		Assert.Equal(new[] { "11:06 狂战天下: 愿在主宰皇城的道路上助您一臂之力。", "12:20 狂战天下: 武林争霸开启，高手云集等你战！", "20:06 狂战天下: 皇城争霸即将开启！谁才是真正的王者！" },
			SupportClass.mDaily.Select(n => n.ToString()));

		Talk(52, 0, "0");
		Assert.Equal(0, Global.eightDiagramsLeftMin);
		EngineLoop.Pause(true);
		Assert.True(SupportClass.mNotifyEnabled);
		Assert.Empty(SupportClass.mOnce);

		// With 30 minutes left, the one-off reminder is scheduled on pause; pausing twice must
		// still leave a single reminder.
		Talk(52, 0, "30?5");
		Assert.Equal(30, Global.eightDiagramsLeftMin);
		EngineLoop.Pause(true);
		EngineLoop.Pause(true);
		Assert.Equal("狂战天下: 八卦宝藏已聚满，请尽快领取！ in 30 min", Assert.Single(SupportClass.mOnce).ToString());
		EngineLoop.Pause(false);
		Assert.False(SupportClass.mNotifyEnabled);
		// UI message 16644 removes the pending reminder, and quitting then schedules it again.
		UiToUi(16644);
		Assert.Empty(SupportClass.mOnce);

		Application.Quit();
		Assert.Equal("狂战天下: 八卦宝藏已聚满，请尽快领取！ in 30 min", Assert.Single(SupportClass.mOnce).ToString());
	}

	[Fact]
	public void WelcomeScreenShowsTheCharacterCyclesItsGlowAndFadesOutOnStart()
	{
		Global.mInterClient.mMainCharacter = new InterMainPlayer { mName = "逍遥子" };
		UiToUi(12544);
		Assert.True(TestUtil.StepUntil(() => mUI.newPlayerTipsPanel != null));
		GameObject panel = mUI.newPlayerTipsPanel;
		NewPlayerTips tips = panel.GetComponent<NewPlayerTips>();
		Assert.Equal("逍遥子", tips.mNameLabel.text);
		Assert.Equal(new Color(245f / 255f, 242f / 255f, 0f), tips.mNameLabel.color);
		Assert.StartsWith("千年的浩劫让人类被命运奴役，\n", tips.mDesp.text);
		Assert.Equal("点击地面 - 即可移动\n点击任务 - 开始剧情", tips.mTips.text);
		Assert.Equal(new Color(0f, 1f, 0f), tips.mTips.color);
		Assert.Equal(new Vector3(-410, 0, 0), tips.Nv.transform.localPosition);
		Assert.Equal(new Vector3(5120, 2880, 1), tips.mBgBoxCollider.size);
		Assert.Equal(2, tips.Nv.mainTexture.width);

		var names = new List<int>();
		for (int i = 0; i < 7; i++) { EngineLoop.Step(0.1f); names.Add(int.Parse(tips.XiaoGuo.spriteName)); }
		// Each sprite name follows the one before it modulo 5, plus 1: 3 goes to 4 and 5 goes back
		// to 1.
		for (int i = 1; i < names.Count; i++) Assert.Equal(names[i - 1] % 5 + 1, names[i]);

		int plays = Global.UIOpen.playCount;
		Click(panel, "StartGame");
		Assert.Equal(plays + 1, Global.UIOpen.playCount);
		Assert.Same(Global.buttonsound, Global.UIOpen.clip);
		EngineLoop.Run(0.5f, 0.05f);
		// Half a second after the start click, the panel is about half faded; 0.7 s later it is
		// destroyed and the UI's reference to it is cleared.
		Assert.InRange(panel.GetComponent<UIPanel>().alpha, 0.4f, 0.6f);
		EngineLoop.Run(0.7f, 0.05f);
		Assert.True(panel == null);
		Assert.Null(mUI.newPlayerTipsPanel);
	}

	[Fact]
	public void ReconnectShowsTheLoginBackdropAndTheBlackBackdropAcrossTheAnchors()
	{
		UiToUi(5142);
		Assert.True(TestUtil.StepUntil(() => mUI.bgPanel != null));
		// Message 5142 creates the backdrop hidden; the reconnect message 8194 is what shows it.
		Assert.False(mUI.bgPanel.activeSelf);
		UiToUi(8194);
		Assert.True(TestUtil.StepUntil(() => mUI.connectAgainTipsPanel != null));
		EngineLoop.Frames(2);

		GameObject bg = mUI.bgPanel;
		Assert.True(bg.activeSelf);
		Assert.Equal(new Vector3(1280, 720, 0), bg.GetComponent<BoxCollider>().size);
		Assert.Equal(bg.GetComponent<UIPanel>().startingRenderQueue + 1, bg.GetComponent<LoginBgEffect>().mRenderQ.mRenderQ);
		Assert.NotNull(bg.GetComponent<LoginBgEffect>().BGUITexture.mainTexture);
		ConnectAgainTips tips = mUI.connectAgainTipsPanel.GetComponent<ConnectAgainTips>();
		Assert.Equal(new Vector3(1280, 720, 1), tips.BlackBG.transform.localScale);
		Assert.NotNull(tips.mLoadBg.mainTexture);
	}

	[Fact]
	public void ActivityRowsShowLevelsHideLocalButtonsAndFollowReachableLinks()
	{
		Assert.True(Global.mInterClient.Connect());
		Global.mInterClient.mMainCharacter = new InterMainPlayer { mLevel = 30 };
		UiToUi(13568);
		Assert.True(TestUtil.StepUntil(() => mUI.livenessPanel != null));
		// Records are separated by '?' and fields by '#', with the name first and the level
		// second. At level 30, the 40 of the first record is too high, the 20 of the third is not,
		// and the second record carries local_denglu.
		Talk(17, 3, "世界首领#40#0/1#10#huodong:5#0?每日登录#1#1/1#5#local_denglu#1?除魔#20#0/3#10#huodong:7#0");
		EngineLoop.Step(0.02f);
		List<HdItem> rows = mUI.livenessPanel.GetComponent<LivenessController>().mHdItemList;
		Assert.Equal(new[] { "世界首领", "每日登录", "除魔" }, rows.Select(r => r.mTaskNameLab.text));

		Assert.True(rows[0].mTaskLevelLab.gameObject.activeSelf);
		Assert.Equal("(40级)", rows[0].mTaskLevelLab.text);
		Click(rows[0].gameObject, "Goto");
		Assert.Equal("您的等级不足，无法参与。", Global.mAlertText);

		Assert.False(rows[1].mButton.gameObject.activeSelf);
		Assert.True(rows[1].mFinishFlagButton.activeSelf);

		Assert.False(rows[2].mTaskLevelLab.gameObject.activeSelf);
		Click(rows[2].gameObject, "Goto");
		// The server records requests on another thread, so the list is read under its lock; only
		// the reachable third row must have sent its link.
		Assert.True(TestUtil.StepUntil(() => { lock (Servers.Current.mRequests) return Servers.Current.mRequests.Contains("IconTalk huodong,,7"); }));
		lock (Servers.Current.mRequests) Assert.DoesNotContain("IconTalk huodong,,5", Servers.Current.mRequests);
	}

	[Fact]
	public void MountPanelPlaysItsEffectsAndShowsTheClickedMount()
	{
		Talk(45, 0, "1#1#100#5#6#7#8#9#10#20#30#1#1#0#50?2#2#200#11#12#13#14#15#16#40#60#3#2#25#80");
		Assert.True(TestUtil.StepUntil(() => mUI.MountPanel != null));
		GameObject panel = mUI.MountPanel;
		Mount mount = panel.GetComponent<Mount>();

		Click(panel, "Items/Mount2");
		Assert.Equal(2, mount.mSelectMountID);
		// The second record's fields go to these labels, for example "15-16" for attack and
		// "25/80" for experience.
		Assert.Equal(new[] { "200", "15-16", "11-12", "13-14", "40", "60", "3", "2", "25/80" },
			new[] { mount.mLifeLab, mount.mAttackLab, mount.mDefenseLab, mount.mMagicDefenseLab, mount.mSpeedLab, mount.mPowerLab, mount.mStarLab, mount.mPhaseLab, mount.mExpLab }.Select(l => l.text));

		Talk(45, 4, "");
		// The level-up message spawns a new effect apart from mount.mLevelUpEffect; after one
		// second it must be destroyed.
		MountLevelUp effect = panel.GetComponentsInChildren<MountLevelUp>().Single(m => m != mount.mLevelUpEffect && m.mAnimationType == MountLevelUp.Type.LevelUp);
		EngineLoop.Run(1f, 0.1f);
		Assert.True(effect == null);
		Assert.False(mount.mLevelUpEffect.gameObject.activeSelf);

		Post((int)InterSourceList.uitouimsgtype.MOUNT, null);
		Assert.True(mount.mAttribluteUpEffect.gameObject.activeSelf);
		// The attribute effect is still shown after 29 s and is gone by 35 s.
		EngineLoop.Step(29f);
		Assert.True(mount.mAttribluteUpEffect.gameObject.activeSelf);
		EngineLoop.Step(6f);
		Assert.False(mount.mAttribluteUpEffect.gameObject.activeSelf);
	}
}
