using System;
using System.Collections.Generic;
using System.Linq;
using com.brivania.library;
using GameServer;
using InterMsg.Client;
using InterSource;
using UnityEngine;
using Xunit;

/// <summary>
/// The minimap HUD (LittleMap) after entering the game: the character at 17,104 with mLoadtime 5
/// on map bqwc ("比奇王城") unless a test says otherwise.
/// </summary>
public class LittleMapTests
{
	LittleMap mMap;

	public LittleMapTests()
	{
		TestUtil.Fresh();
		// Resetting SupportClass clears the faked battery level between tests.
		SupportClass.Reset();
		Global.mInterClient = new InterClient();
		DisplayMap.mTarget = null;
	}

	/// <summary>Enters the game as the client does once ENTER_SUCESS came, optionally connected to the stand-in server.</summary>
	LittleMap Enter(string mapId = "bqwc", bool connect = false)
	{
		// The connected path waits for exactly one server session before the game state is set.
		if (connect)
		{
			StandIn server = Servers.Start();
			GameScene.Build();
			Assert.True(Global.mInterClient.Connect());
			Assert.True(TestUtil.StepUntil(() => server.Sessions.Count == 1));
		}
		else
		{
			GameScene.Build();
		}
		InterClient client = Global.mInterClient;
		client.mMap = new InterMap { mMap_ID = mapId, mMap_Name = "比奇王城" };
		client.mMainCharacter = new InterMainPlayer { mPosX = 17, mPosY = 104, mLoadtime = 5 };
		// Setting mInGame after the map and character means the next frame shows the HUD with this
		// data.
		client.mInGame = true;
		EngineLoop.Step(0.02f);
		mMap = GameScene.UI.littleMap;
		Assert.True(mMap.gameObject.activeSelf);
		return mMap;
	}

	void Post(InterSourceList.uitouimsgtype type, object param)
	{
		Msgparam msg = new Msgparam();
		msg.msgType = (int)type;
		msg.param = param;
		Global.mUIReceive.GetComponent<UIMsgReceive>().netToui(msg);
		EngineLoop.Step(0.02f);
	}

	void Talk(int window, int talk, string text)
	{
		Post(InterSourceList.uitouimsgtype.INIT_NPC_TALK_BEGIN, new Dictionary<object, object> { { "windowid", window }, { "talkid", talk }, { "msg", text } });
	}

	GameObject Find(string path)
	{
		return mMap.transform.Find(path).gameObject;
	}

	static List<string> Requests(string op)
	{
		// Matching the op name plus a space keeps longer command names from matching; a snapshot
		// is taken under the list's lock.
		lock (Servers.Current.mRequests) return Servers.Current.mRequests.Where(r => r.StartsWith(op + " ")).ToList();
	}

	[Fact]
	public void BatteryPicksTheLowSpriteAtOrUnderAFifthAndInitKeepsOneLoop()
	{
		SupportClass.mBattery = 0.15f;
		Enter();
		// 0.15 is at or under a fifth, so the low sprite shows; the slider shows the raw level.
		Assert.Equal("dianliang1", mMap.BatteryFull.spriteName);
		Assert.Equal(0.15f, mMap.BatteryPower.sliderValue);

		// A second Init at 60 s restarts the loop: no read at 120 s, the next one at 180 s.
		SupportClass.mBattery = 0.8f;
		EngineLoop.Run(60f, 1f);
		mMap.Init();
		Assert.Equal("dianliang", mMap.BatteryFull.spriteName);
		SupportClass.mBattery = 0.1f;
		EngineLoop.Run(61f, 1f);
		Assert.Equal("dianliang", mMap.BatteryFull.spriteName);
		EngineLoop.Run(60f, 1f);
		Assert.Equal("dianliang1", mMap.BatteryFull.spriteName);
	}

	[Fact]
	public void ClockCoordinatesAndMapNameShowInGameAndBlankWithoutTarget()
	{
		// The minute is taken both before and after, so a minute rollover during the test is still
		// accepted.
		string before = DateTime.Now.ToString("HH:mm");
		// A dungeon map (fb3_1) shows the leave button; 1.3 s gives the labels time to refresh.
		Enter("fb3_1");
		EngineLoop.Run(1.3f);
		Assert.Contains(mMap.LocalTime.text, new[] { before, DateTime.Now.ToString("HH:mm") });
		Assert.Equal("17,104", mMap.Label_Coordinate.text);
		Assert.Equal("比奇王城", mMap.Label_MapName.text);
		Assert.True(mMap.mLeaveButton.activeSelf);

		// Without a target, the labels blank and the leave button hides within 0.3 s.
		DisplayMap.mTarget = null;
		EngineLoop.Run(0.3f);
		Assert.Equal("", mMap.Label_Coordinate.text);
		Assert.Equal("", mMap.Label_MapName.text);
		Assert.False(mMap.mLeaveButton.activeSelf);
	}

	[Fact]
	public void BadgesSumEnabledWindowsByGroupAndUnreadMail()
	{
		Enter();
		Global.mInterClient.mEnable_Window["windownid"] = new List<int> { 119, 139, 126 };
		Post(InterSourceList.uitouimsgtype.EMAIL_ADD, null);
		Post(InterSourceList.uitouimsgtype.EMAIL_ADD, null);
		foreach (int[] flag in new[] { new[] { 119, 2 }, new[] { 139, 1 }, new[] { 126, 3 }, new[] { 121, 4 } })
		{
			// Each flag is sent as a count times UIMsgReceive.GUILD; window 121 is not in the
			// enabled list.
			Post(InterSourceList.uitouimsgtype.INIT_ACTIVITY_FLAG_MESSAGE, new Dictionary<string, int> { { "windowid", flag[0] }, { "flag", flag[1] * UIMsgReceive.GUILD } });
		}
		Assert.Equal("2", mMap.Label_DisposeFlagNum_LiBao.text);
		Assert.Equal("3", mMap.Label_DisposeFlagNum_HuoDong.text);
		Assert.Equal("3", mMap.Label_DisposeFlagNum_ChongZhi.text);
		Assert.Equal("", mMap.Label_DisposeFlagNum_FuLi.text);
		Assert.True(mMap.VipButtonEffectObj_LiBao.activeSelf);
		Assert.False(mMap.VipButtonEffectObj_FuLi.activeSelf);

		// The online gift (112) enabled while no countdown table has come: the badges still follow.
		Global.mInterClient.mEnable_Window["windownid"] = new List<int> { 119, 139, 126, 112 };
		// With the online gift enabled and mCountDownTime null, a new flag for 126 still updates
		// the badge to 5.
		Global.mInterClient.mCountDownTime = null;
		Post(InterSourceList.uitouimsgtype.INIT_ACTIVITY_FLAG_MESSAGE, new Dictionary<string, int> { { "windowid", 126 }, { "flag", 5 * UIMsgReceive.GUILD } });
		Assert.Equal("5", mMap.Label_DisposeFlagNum_ChongZhi.text);
	}

	[Fact]
	public void OfflineReportStartsTheCountdownOnceAndItTicksEachSecond()
	{
		Enter();
		// The first offline report "2#125?" sets OffDeadTime to 120; one second later the label
		// reads 01:59.
		Talk(41, 3, "2#125?");
		Assert.Equal(120, LittleMap.OffDeadTime);
		EngineLoop.Run(1.02f);
		Assert.Equal("01:59", mMap.OffTimeLabel.text);

		// A second report does not restart the countdown, which stays at 119.
		Talk(41, 3, "2#500?");
		Assert.Equal(119, LittleMap.OffDeadTime);
		// A paused frame (time scale 0) leaves the countdown running.
		Time.timeScale = 0f;
		EngineLoop.Step(0.02f);
		Time.timeScale = 1f;
		EngineLoop.Run(1f);
		Assert.Equal("01:58", mMap.OffTimeLabel.text);
	}

	[Fact]
	public void SiHuoCountdownShowsTheButtonTicksAndHidesAtZero()
	{
		Enter();
		// "90?" shows the market button; it ticks to 01:29 after one second and hides once the 90
		// s have run out.
		Talk(46, 10, "90?");
		Assert.True(mMap.SiHuoButton.activeSelf);
		EngineLoop.Run(1.02f);
		Assert.Equal("01:29", mMap.mSiHuoTimeLabel.text);
		EngineLoop.Run(90f, 0.5f);
		Assert.False(mMap.SiHuoButton.activeSelf);

		// -1: the market is not ready; nothing shows and a retry is due.
		Talk(46, 10, "-1?");
		Assert.Equal(0, mMap.mSiHuoTime);
		Assert.False(mMap.SiHuoButton.activeSelf);
		Assert.Equal(3, mMap.mGetSiHuo);
	}

	[Fact]
	public void OnlineCountdownFromTheServerHidesTheButtonUntilZeroThenItsClickFinishes()
	{
		Enter(connect: true);
		GameSession session = Servers.Current.Sessions[0];
		// The server enables window 112 and clears its flag before sending the countdown.
		JsonDataPost(session, InterSourceList.uitouimsgtype.INIT_ACTIVITY_MESSAGE, "{\"windownid\":{\"$\":\"list<int>\",\"v\":[112]}}");
		JsonDataPost(session, InterSourceList.uitouimsgtype.INIT_ACTIVITY_FLAG_MESSAGE, "{\"$\":\"dict<string,int>\",\"v\":{\"windowid\":112,\"flag\":0}}");
		// Started 63 s ago with a delay of 65: two seconds left.
		long start = DateTime.Now.ToUniversalTime().Ticks / 10000000L - 63;
		JsonDataPost(session, InterSourceList.uitouimsgtype.INIT_ACTIVITY_INFO,
			"{\"$\":\"dict<object,object>\",\"v\":{\"1\":{\"$\":\"dict<object,object>\",\"v\":{\"NowTime\":{\"$\":\"long\",\"v\":" + start + "},\"delay\":65}}}}");
		Assert.True(TestUtil.StepUntil(() => mMap.mOnlineTimeObj.activeSelf));
		Assert.False(mMap.mOnlineButton.activeSelf);
		Assert.Equal("00:01", mMap.mOnlineLabel.text);

		// Up to 5000 steps of 0.02 s are allowed for the button to appear; clicking it sends
		// exactly one CountDownFinish.
		Assert.True(TestUtil.StepUntil(() => mMap.mOnlineButton.activeSelf, 0.02f, 5000));
		Assert.False(mMap.mOnlineTimeObj.activeSelf);
		UICamera.Click(mMap.mOnlineButton);
		Assert.True(TestUtil.StepUntil(() => Requests("CountDownFinish").Count == 1));
	}

	static void JsonDataPost(GameSession session, InterSourceList.uitouimsgtype type, string param)
	{
		// The JSON text is turned into JsonData and sent through the session, as the server would.
		session.Send((int)type, LitJson.JsonMapper.ToObject(param));
	}

	[Fact]
	public void SlideMovesThePanelOutShowsThePickUpButtonAndComesBack()
	{
		Enter();
		// Sliding the panel out: at 0.1 s the pick-up button is still hidden; by 0.25 s the panel
		// sits at x 570 and the button shows with its collider centre at 13.4.
		UICamera.Click(Find("MapPanel/PackUpButton"));
		EngineLoop.Run(0.1f);
		Assert.False(mMap.PickUpButton.activeSelf);
		EngineLoop.Run(0.15f);
		Assert.Equal(new Vector3(570, 0, 0), mMap.mMapPanel.transform.localPosition);
		Assert.True(mMap.PickUpButton.activeSelf);
		Assert.Equal(new Vector3(13.4f, 0, 0), mMap.PickUpButton.GetComponent<BoxCollider>().center);
		Assert.False(mMap.ShowRightTop);

		// Sliding back hides the button at once; after 0.25 s the panel is home, the collider
		// centre is -13.4 and ShowRightTop is true again.
		UICamera.Click(mMap.PickUpButton);
		Assert.False(mMap.PickUpButton.activeSelf);
		EngineLoop.Run(0.25f);
		Assert.Equal(Vector3.zero, mMap.mMapPanel.transform.localPosition);
		Assert.Equal(new Vector3(-13.4f, 0, 0), mMap.PickUpButton.GetComponent<BoxCollider>().center);
		Assert.True(mMap.ShowRightTop);
	}

	[Fact]
	public void LeavingADungeonFliesToItsReturnPointAndAnUnknownMapOnlyClosesTheTips()
	{
		Enter("fb3_1", true);
		UICamera.Click(mMap.mLeaveButton);
		Assert.True(mMap.mLeaveTips.activeSelf);

		// On a map without a return point ("tc"), Sure only closes the tips and sends no Fly.
		Global.mInterClient.mMap = new InterMap { mMap_ID = "tc" };
		EngineLoop.Step(0.02f);
		UICamera.Click(Find("LeaveTips/SureButton"));
		Assert.False(mMap.mLeaveTips.activeSelf);

		Global.mInterClient.mMap = new InterMap { mMap_ID = "fb3_1" };
		EngineLoop.Step(0.02f);
		UICamera.Click(mMap.mLeaveButton);
		// Back on fb3_1, Sure closes the tips and sends one Fly to bqwc at 17,104.
		UICamera.Click(Find("LeaveTips/SureButton"));
		Assert.False(mMap.mLeaveTips.activeSelf);
		Assert.True(TestUtil.StepUntil(() => Requests("Fly").Count > 0));
		Assert.Equal(new[] { "Fly bqwc,17,104,1,,10" }, Requests("Fly"));
	}

	[Fact]
	public void ShortcutButtonsSendTheirUiMessages()
	{
		Enter();
		// The NPC map button sets UIPanelState to NPCMAPPANEL.
		UICamera.Click(Find("MapPanel/NpcMapButton"));
		Assert.Equal(UIMsgReceive.NPCMAPPANEL, UIMsgReceive.UIPanelState);

		// The server-opening button appears only after window 207 is enabled and an activity
		// message is handled.
		Global.mInterClient.mEnable_Window["windownid"] = new List<int> { 207 };
		Post(InterSourceList.uitouimsgtype.INIT_ACTIVITY_MESSAGE, null);
		Assert.True(mMap.mKaiFuYouLiButton.activeSelf);
		UICamera.Click(mMap.mKaiFuYouLiButton);
		Assert.Equal(UIMsgReceive.KFYL, UIMsgReceive.UIPanelState);
	}
}
