/*
 * Tests the hegemony panel against a local server started for each test, reading the panel's
 * labels and the request lines the server logs. The constructor resets the shared static state,
 * installs the loaders, starts the server and builds the scene, and Dispose shuts down the client
 * before the server. Open connects, sends the opening UI message and steps the engine until the
 * panel exists. Talk injects a new state string, Post injects any network message, and Requests
 * reads the server's log. Holder details are requested one name at a time, and the next request
 * goes out only after the reply for the name that was asked for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using InterSource;
using UnityEngine;
using Xunit;

public class SiegeTests : IDisposable
{
	readonly StandIn mServer;
	readonly UIMsgReceive mUI;

	/// <summary>
	/// Global.netload and DisplayMap.mAnimLoader are static, so each test installs new loaders
	/// after TestUtil.Fresh and before the scene is built.
	/// </summary>
	public SiegeTests()
	{
		TestUtil.Fresh();
		Global.netload = new NetLoader();
		DisplayMap.mAnimLoader = new NetLoaderAnimation();
		mServer = Servers.Start();
		GameScene.Build();
		mUI = GameScene.UI;
	}

	public void Dispose()
	{
		// The client is torn down first, while the server it talks to is still running.
		Global.mInterClient.DestroyTheEnd();
		mServer.Dispose();
	}

	/// <summary>
	/// With connect false, the panel opens while no connection exists, so it receives no state; the
	/// test for that case relies on this.
	/// </summary>
	ImperialHegemony Open(bool connect = true)
	{
		if (connect) Assert.True(Global.mInterClient.Connect());
		mUI.uiToui(new Msgparam { msgType = 16896 });
		Assert.True(TestUtil.StepUntil(() => mUI.impHegemonyPanel != null));
		return mUI.impHegemonyPanel.GetComponent<ImperialHegemony>();
	}

	void Post(int type, object param) { mUI.netToui(new Msgparam { msgType = type, param = param }); }

	/// <summary>
	/// Sends a state string as NPC talk for window 53, with fields split by underscores. The tests
	/// show that the second field becomes the worship count, that -1 in the time field hides the
	/// countdown, and that the last fields are the event ids the buttons send.
	/// </summary>
	void Talk(string msg)
	{
		Post((int)InterSourceList.uitouimsgtype.INIT_NPC_TALK_BEGIN,
			new Dictionary<object, object> { { "windowid", 53 }, { "talkid", 0 }, { "msg", msg } });
	}

	/// <summary>
	/// The log is shared with the server, so it is read under its lock; ToList returns a copy that
	/// later requests cannot change.
	/// </summary>
	List<string> Requests(string prefix)
	{
		lock (mServer.mRequests) return mServer.mRequests.Where(r => r.StartsWith(prefix)).ToList();
	}

	static string Text(GameObject g) { return g.GetComponent<UILabel>().text; }
	static IHCharacter Slot(GameObject g) { return g.GetComponent<IHCharacter>(); }
	/// <summary>
	/// A slot counts as loaded only when the name shows and its loading spinner is off.
	/// </summary>
	static bool Loaded(GameObject g, string name) { return Text(Slot(g).name) == name && !Slot(g).loading.activeSelf; }

	[Fact]
	public void OpeningAsksForTheStateShowsItCountsDownAndAsksForTheHoldersOneByOne()
	{
		ImperialHegemony ih = Open();
		// The worship count showing "12" marks the arrival of the first state reply.
		Assert.True(TestUtil.StepUntil(() => Text(ih.worshipNum) == "12"));

		// The first IconTalk request is the opening state query with event 100. The tests that
		// follow skip it.
		Assert.Equal("IconTalk WarKing,,100", Requests("IconTalk")[0]);
		Assert.Equal("3", Text(ih.conquerDay));
		Assert.Equal("龙腾公会", Text(ih.guildName));
		Assert.Equal("距离皇城争霸开启", Text(ih.openTip));
		Assert.Equal("01:02:05", Text(ih.leftTime));
		// Stepping 1.1 seconds moves the countdown down by exactly one second, from 01:02:05 to
		// 01:02:04.
		EngineLoop.Run(1.1f);
		Assert.Equal("01:02:04", Text(ih.leftTime));

		// The holders are requested in slot order, and each request is only sent once the previous
		// name's reply has arrived.
		Assert.True(TestUtil.StepUntil(() => Requests("InfoPlayer").Count == 3));
		Assert.Equal(new[] { "InfoPlayer 张三", "InfoPlayer 李四", "InfoPlayer 王五" }, Requests("InfoPlayer"));
	}

	[Fact]
	public void TheHoldersWearTheirPartsAndVacantSlotsWait()
	{
		ImperialHegemony ih = Open();
		Assert.True(TestUtil.StepUntil(() => Loaded(ih.lord, "张三") && Loaded(ih.lordWife, "李四") && Loaded(ih.rightHufa, "王五")));

		IHCharacter lord = Slot(ih.lord);
		Assert.NotNull(lord.cloth.GetComponent<UITexture>().mainTexture);
		Assert.NotNull(lord.weapon.GetComponent<UITexture>().mainTexture);
		Assert.NotNull(lord.hat.GetComponent<UITexture>().mainTexture);
		Assert.True(lord.weapon.transform.localPosition.x < 0); // the left side holds the weapon out left
		Assert.NotNull(lord.wing.GetComponent<tk2dSprite>().Collection);
		Assert.Equal(new Vector3(140, 140, 1), lord.wing.transform.localScale);
		Assert.False(lord.emptyCharacter.activeSelf);

		IHCharacter wife = Slot(ih.lordWife);
		Assert.NotNull(wife.cloth.GetComponent<UITexture>().mainTexture);
		Assert.Null(wife.weapon.GetComponent<UITexture>().mainTexture);
		// The right guard wears no clothing, so the bare male body stands in.
		IHCharacter guard = Slot(ih.rightHufa);
		Assert.NotNull(ih.nakedMan);
		Assert.Same(ih.nakedMan, guard.cloth.GetComponent<UITexture>().mainTexture);
		// The right guard stands on the other side from the lord, so its weapon sits at a positive
		// x.
		Assert.True(guard.weapon.transform.localPosition.x > 0);

		Assert.Equal("虚位以待", Text(Slot(ih.leftHufa).name));
		Assert.Equal("虚位以待", Text(Slot(ih.general).name));
		Assert.Equal("虚位以待", Text(Slot(ih.marshal).name));
		Assert.True(Slot(ih.marshal).emptyCharacter.activeSelf);
	}

	/// <summary>
	/// Added to the UI object so that the message a holder click sends there is recorded.
	/// </summary>
	class UiToUiSpy : MonoBehaviour
	{
		public List<Msgparam> mGot = new List<Msgparam>();
		void uiToui(Msgparam p) { mGot.Add(p); }
	}

	[Fact]
	public void TheButtonsSendTheStateEventsHelpTogglesAndAHolderOpensHisInfo()
	{
		ImperialHegemony ih = Open();
		Assert.True(TestUtil.StepUntil(() => Loaded(ih.rightHufa, "王五")));

		UICamera.Click(ih.worship);
		UICamera.Click(ih.lordBenefit);
		UICamera.Click(ih.award);
		UICamera.Click(ih.applyFight);
		// The count of five includes the opening state query; Skip(1) leaves only the four button
		// events.
		Assert.True(TestUtil.StepUntil(() => Requests("IconTalk").Count == 5));
		Assert.Equal(new[] { "IconTalk WarKing,,101", "IconTalk WarKing,,102", "IconTalk WarKing,,103", "IconTalk WarKing,,104" },
			Requests("IconTalk").Skip(1));

		UICamera.Click(ih.help);
		Assert.True(ih.helpPanel.activeSelf);
		UICamera.Click(ih.lord); // the open help eats the click
		// The panel is still open, which shows that the lord click did nothing while help was
		// showing.
		Assert.NotNull(mUI.impHegemonyPanel);
		UICamera.Click(ih.help);
		Assert.False(ih.helpPanel.activeSelf);

		// The spy is added only after help closes, so Single sees only the lord click's message
		// and fails if there is more than one.
		UiToUiSpy spy = mUI.gameObject.AddComponent<UiToUiSpy>();
		UICamera.Click(ih.lord);
		Msgparam open = spy.mGot.Single();
		Assert.Equal(3843, open.msgType);
		Assert.Equal(2, open.msgDirection);
		Assert.Equal("张三", open.param);
		// Opening the holder's info switches the UI state and closes the hegemony panel.
		Assert.Equal(UIMsgReceive.PLATERPROPERTY, UIMsgReceive.UIPanelState);
		Assert.Null(mUI.impHegemonyPanel);
	}

	[Fact]
	public void BeforeAnyStateTheButtonsSendNothing()
	{
		ImperialHegemony ih = Open(false);
		Assert.True(Global.mInterClient.Connect());
		EngineLoop.Step(0.02f);
		UICamera.Click(ih.worship);
		UICamera.Click(ih.lordBenefit);
		UICamera.Click(ih.award);
		UICamera.Click(ih.applyFight);
		// This direct request acts as a marker. Once it has been logged, the test checks that none
		// of the earlier clicks produced an IconTalk.
		Global.mInterClient.InfoPlayer("王五");
		Assert.True(TestUtil.StepUntil(() => Requests("InfoPlayer").Count == 1));
		Assert.Empty(Requests("IconTalk"));
	}

	[Fact]
	public void AShortStateIsIgnoredAndNoApplicantHidesTheCountdown()
	{
		ImperialHegemony ih = Open();
		Assert.True(TestUtil.StepUntil(() => Loaded(ih.rightHufa, "王五")));

		// This state has only three event ids, so it is dropped and the worship count and guild
		// name stay as they were.
		Talk("甲公会_1_2_张三_李四__王五___60_101_102_103");
		EngineLoop.Frames(3);
		Assert.Equal("12", Text(ih.worshipNum));
		Assert.Equal("龙腾公会", Text(ih.guildName));

		// An empty state with a time of -1 shows the no-applicant tip and hides the countdown. The
		// vacant lord label then carries two trailing spaces.
		Talk("_0_0_______-1_101_102_103_104");
		EngineLoop.Frames(3);
		Assert.Equal("0", Text(ih.worshipNum));
		Assert.Equal("暂无公会报名", Text(ih.openTip));
		Assert.False(ih.leftTime.activeSelf);
		Assert.Equal("虚位以待  ", Text(Slot(ih.lord).name));
	}

	[Fact]
	public void TheChainWaitsForTheReplyOfTheNameItAskedFor()
	{
		ImperialHegemony ih = Open();
		Assert.True(TestUtil.StepUntil(() => Loaded(ih.rightHufa, "王五")));

		// Names the server does not know get no reply, so only the test's replies move the chain.
		Talk("新公会_5_1_赵甲_钱乙_____30_101_102_103_104");
		Assert.True(TestUtil.StepUntil(() => Requests("InfoPlayer").Contains("InfoPlayer 赵甲")));
		int reply = (int)InterSourceList.uitouimsgtype.INIT_ANOTHER_PLAYER_EQUIP;
		// This reply for the second name arrives while the chain still waits on the first name, so
		// the chain does not move on.
		Post(reply, new Dictionary<object, object> { { "name", "钱乙" }, { "player_id", 7u } });
		EngineLoop.Frames(3);
		Assert.DoesNotContain("InfoPlayer 钱乙", Requests("InfoPlayer"));

		// The reply for the name that was asked for moves the chain on to the next holder.
		Post(reply, new Dictionary<object, object> { { "name", "赵甲" }, { "player_id", 6u } });
		Assert.True(TestUtil.StepUntil(() => Requests("InfoPlayer").Contains("InfoPlayer 钱乙")));
	}

	[Fact]
	public void ADownloadForAnotherPathLeavesAWaitingSlotSpinning()
	{
		ImperialHegemony ih = Open();
		string res = config.serverRes;
		config.serverRes = mServer.WebUrl + "none/"; // the parts' downloads fail
		IHCharacter wife = Slot(ih.lordWife);
		Assert.True(TestUtil.StepUntil(() => Text(wife.name) == "李四"));
		// The failed downloads must have ended before the real ones are asked for.
		var fetching = (System.Collections.Generic.HashSet<string>)typeof(NetLoader)
			.GetField("mLoading", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Global.netload);
		Assert.True(TestUtil.StepUntil(() => { lock (fetching) return fetching.Count == 0; }));
		Assert.True(wife.loading.activeSelf);

		int loaded = (int)InterSourceList.uitouimsgtype.INIT_ADDBACK;
		// A download notice for a path none of the slots is waiting for leaves the spinner running
		// and the clothing empty.
		Post(loaded, new NetData { type = (int)UpdateMsgType.M_ImpHegemony_PicShow, url = "data/in/99999.png" });
		EngineLoop.Frames(3);
		Assert.True(wife.loading.activeSelf);
		Assert.Null(wife.cloth.GetComponent<UITexture>().mainTexture);

		config.serverRes = res;
		// With the real path restored, both of the wife's parts are announced, and the spinner
		// goes off only after both have arrived.
		Post(loaded, new NetData { type = (int)UpdateMsgType.M_ImpHegemony_PicShow, url = "data/in/21002.png" });
		Post(loaded, new NetData { type = (int)UpdateMsgType.M_ImpHegemony_PicShow, url = "data/in/23002.png" });
		Assert.True(TestUtil.StepUntil(() => !wife.loading.activeSelf));
		Assert.NotNull(wife.cloth.GetComponent<UITexture>().mainTexture);
	}

	[Fact]
	public void EachButtonSendsWhenItsOwnEventIsThere()
	{
		ImperialHegemony ih = Open();
		Assert.True(TestUtil.StepUntil(() => Loaded(ih.rightHufa, "王五")));

		// No lord-benefit event: worship, award and the siege application still send theirs.
		Talk("甲公会_1_2_______60_101__103_104");
		EngineLoop.Frames(3);
		Assert.Equal("1", Text(ih.worshipNum));
		UICamera.Click(ih.worship);
		UICamera.Click(ih.lordBenefit);
		UICamera.Click(ih.award);
		UICamera.Click(ih.applyFight);
		Assert.True(TestUtil.StepUntil(() => Requests("IconTalk").Count == 4));
		// Event 102 is missing from the state, so only 101, 103 and 104 follow the opening query.
		Assert.Equal(new[] { "IconTalk WarKing,,101", "IconTalk WarKing,,103", "IconTalk WarKing,,104" }, Requests("IconTalk").Skip(1));
	}

	[Fact]
	public void AHolderTheServerDoesNotDescribeIsGivenUpAndTheChainGoesOn()
	{
		ImperialHegemony ih = Open();
		Assert.True(TestUtil.StepUntil(() => Loaded(ih.rightHufa, "王五")));

		Talk("新公会_5_1_赵甲___王五___30_101_102_103_104");
		// The holder named here is requested a second time, once at the opening and once now. The
		// lord's name gets no reply, so that slot is given up as vacant.
		Assert.True(TestUtil.StepUntil(() => Requests("InfoPlayer").Count(r => r == "InfoPlayer 王五") == 2));
		Assert.True(TestUtil.StepUntil(() => Text(Slot(ih.lord).name) == "虚位以待  " && Loaded(ih.rightHufa, "王五")));

		// A later state is still applied, which shows that the chain did not stall on the holder
		// it gave up.
		Talk("新公会_7_1_______30_101_102_103_104");
		EngineLoop.Frames(3);
		Assert.Equal("7", Text(ih.worshipNum));
	}

	[Fact]
	public void AHolderWearingNothingStandsBareWithoutTheWingOfTheOneBefore()
	{
		ImperialHegemony ih = Open();
		IHCharacter lord = Slot(ih.lord);
		Assert.True(TestUtil.StepUntil(() => Loaded(ih.lord, "张三") && lord.wing.GetComponent<tk2dSprite>().Collection != null));
		// Adds a player with id 8 to the client's map, under the map's lock, so the equipment
		// reply for that id can be resolved.
		lock (Global.mInterClient.mMap.mMiniGhosts)
			Global.mInterClient.mMap.mMiniGhosts[8] = new InterMsg.InterGhost { mID = 8, mName = "孙丙", mGhostGender = 200 };

		Talk("新公会_5_1_孙丙______30_101_102_103_104");
		Assert.True(TestUtil.StepUntil(() => Requests("InfoPlayer").Contains("InfoPlayer 孙丙")));
		Post((int)InterSourceList.uitouimsgtype.INIT_ANOTHER_PLAYER_EQUIP, new Dictionary<object, object> { { "name", "孙丙" }, { "player_id", 8u } });
		Assert.True(TestUtil.StepUntil(() => Loaded(ih.lord, "孙丙")));
		Assert.Same(ih.nakedMan, lord.cloth.GetComponent<UITexture>().mainTexture);
		Assert.Null(lord.weapon.GetComponent<UITexture>().mainTexture);
		// The new lord wears nothing, so the wing shown for the previous lord is hidden.
		Assert.False(lord.wing.activeSelf);
	}

	[Fact]
	public void APartReadyAtOnceWaitsForThePartsStillDownloading()
	{
		// The wife's hat is here before the panel opens; her clothing is still to download.
		Global.netload.LoadData("data/in/23002.png", 0);
		Assert.True(TestUtil.StepUntil(() => Global.netload.LoadData("data/in/23002.png", 0) != null));
		ImperialHegemony ih = Open();
		IHCharacter wife = Slot(ih.lordWife);
		Assert.True(TestUtil.StepUntil(() => Loaded(ih.lordWife, "李四") && wife.cloth.GetComponent<UITexture>().mainTexture != null));
	}
}
