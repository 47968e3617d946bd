using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using GameServer;
using InterSource;
using UnityEngine;
using Xunit;

/// <summary>The sign-in, the game client and its stand-in servers, from the SDK to the game and back.</summary>
public class NetworkTests
{
	const string LoginPanel = "UI Root/Login/LoginPanel(Clone)";
	const string SelectPanel = "UI Root/Login/SelectCharacter(Clone)";
	const string CreatePanel = "UI Root/Login/CreateCharacter(Clone)";
	const string ConnectAgain = "UI Root/Login/ConnectAgain";
	const string NoNetwork = "UI Root/Login/NoNetworkTips(Clone)";

	StandIn mServer;
	UIMsgReceive mUI;
	Recieve mRecieve;

	public NetworkTests()
	{
		TestUtil.Fresh();
		UCGameSdk.Reset();
		UCConfig.inited = false;
		UCConfig.logined = false;
		// The previous client is torn down and its sent log cleared, so assertions on mSent see
		// only this test's traffic.
		Global.mInterClient.DestroyTheEnd();
		Global.mInterClient.mSent.Clear();
		DisplayMap.mConnectState = 0;
		DisplayMap.mIsAutoLogin = false;
		DisplayMap.mTarget = null;
		Global.mAlertText = string.Empty;
		mServer = Servers.Start();
	}

	void Build()
	{
		GameScene.Build();
		mUI = GameScene.UI;
		mRecieve = mUI.m_Recieve;
	}

	static bool Open(string path) { return GameObject.Find(path) != null; }
	static void Click(string path) { UICamera.Click(GameObject.Find(path)); }

	void SignIn()
	{
		Build();
		mRecieve.Login();
		Assert.True(TestUtil.StepUntil(() => Open(LoginPanel)));
	}

	void EnterGame()
	{
		SignIn();
		Click(LoginPanel + "/Enter");
		Assert.True(TestUtil.StepUntil(() => Open(SelectPanel)));
		Click(SelectPanel + "/Start");
		Assert.True(TestUtil.StepUntil(() => Global.mInterClient.mInGame && !Open(SelectPanel) && DisplayMap.mTarget != null));
	}

	void Post(int type, object param)
	{
		Msgparam msg = new Msgparam();
		msg.msgType = type;
		msg.param = param;
		mUI.netToui(msg);
	}

	int Queued()
	{
		// The private queue field is read by reflection and counted under the queue's own lock.
		Queue queue = (Queue)typeof(UIMsgReceive).GetField("queue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mUI);
		lock (queue) return queue.Count;
	}

	[Fact]
	public void MessagesPostedInOneFrameAreAllHandledThatFrame()
	{
		// A listener that accepts but never answers gives the client something to connect to; the
		// port is set before Build.
		TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		config.serverPort = ((IPEndPoint)silent.LocalEndpoint).Port;
		Build();
		EngineLoop.Step(0.02f);
		Assert.True(Global.mInterClient.Connect());
		DisplayMap.mConnectState = 5;

		// A login result and an enter result posted in the same frame are both handled by the next
		// step: the queue is empty, ListCharacter and UpdateChinaLimit are sent, and the connect
		// state 5 is cleared.
		Post((int)InterSourceList.uitouimsgtype.LOGON, (int)InterSourceList.LoginMessage.LOGIN_SUCESS);
		Post((int)InterSourceList.uitouimsgtype.ENTER, (int)InterSourceList.EnterGame.ENTER_SUCESS);
		EngineLoop.Step(0.02f);

		Assert.Equal(0, Queued());
		Assert.Contains(Global.mInterClient.mSent, l => l.Contains("\"ListCharacter\""));
		Assert.Contains(Global.mInterClient.mSent, l => l.Contains("\"UpdateChinaLimit\""));
		Assert.Equal(0, DisplayMap.mConnectState);

		Post((int)InterSourceList.uitouimsgtype.DELETE_CHAR, (int)InterSourceList.DeleteMessage.DELETE_SUCESS);
		EngineLoop.Step(0.02f);
		Assert.Equal(0, Queued());
		silent.Stop();
	}

	[Fact]
	public void UCSignInBeforeInitIsDeferredThenOpensTheLoginPanel()
	{
		Build();
		mRecieve.Login();
		Assert.True(TestUtil.StepUntil(() => Open(LoginPanel)));

		// Login before init is deferred: the SDK sees initSDK before login, and the uid, the best
		// login host and a GET_SID call follow.
		Assert.Equal(new[] { "initSDK", "login" }, UCGameSdk.mCalls.Where(c => c == "initSDK" || c == "login"));
		Assert.Equal("uc_10001", mRecieve.uid);
		Assert.Equal(mServer.WebHost, PlayerPrefs.GetString("login_best_ip"));
		Assert.Contains("/uc/client.php GET_SID", mServer.mWebRequests);
	}

	[Fact]
	public void ANumericAccountIdIsRefused()
	{
		// An accountId sent as a number rather than a string is refused with an auth error alert,
		// an empty uid and no login panel.
		mServer.mUc["accountId"] = 10001;
		Build();
		mRecieve.Login();
		Assert.True(TestUtil.StepUntil(() => Global.mAlertText == "登录服务器认证错误，请重新登录"));
		Assert.Equal(string.Empty, mRecieve.uid);
		Assert.False(Open(LoginPanel));
	}

	[Fact]
	public void GameLogOnListsTheCharacterAndStartGameEntersTheGame()
	{
		SignIn();
		Click(LoginPanel + "/Enter");
		Assert.True(TestUtil.StepUntil(() => Open(SelectPanel)));
		EngineLoop.Step(0.02f);
		Assert.Equal("青云子 Lv.12", GameObject.Find(SelectPanel + "/Role0/Name").GetComponent<UILabel>().text);
		// The connect state is set to 5 to show that starting the game clears it.
		DisplayMap.mConnectState = 5;

		Click(SelectPanel + "/Start");
		Assert.True(TestUtil.StepUntil(() => Global.mInterClient.mInGame && !Open(SelectPanel)));
		EngineLoop.Step(0.02f);

		Assert.False(Open(LoginPanel));
		Assert.False(Open("UI Root/Login/BgPanel(Clone)"));
		Assert.Equal(0, DisplayMap.mConnectState);
		Assert.Contains("StartGame 1001", mServer.mRequests);
		InterMsg.Client.InterMainPlayer main = Global.mInterClient.mMainCharacter;
		Assert.Equal("青云子", main.mName);
		// mLoadtime and LoginTime must both lie within 10 s of now.
		Assert.InRange(System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - main.mLoadtime, 0, 10);
		Assert.InRange((System.DateTime.UtcNow.Ticks - UIMsgReceive.LoginTime) / 10000000L, 0, 10);
		Assert.True(mUI._LoginController.GameCon.activeSelf);
	}

	[Fact]
	public void AnEmptyAccountCreatesItsFirstCharacterAndLogOnErrorsShowTheirTips()
	{
		mServer.mUc["accountId"] = "20002";
		SignIn();
		Click(LoginPanel + "/Enter");
		Assert.True(TestUtil.StepUntil(() => Open(CreatePanel)));
		Click(CreatePanel + "/Job1");
		Click(CreatePanel + "/Create");
		Assert.True(TestUtil.StepUntil(() => Open(SelectPanel)));
		Assert.Contains("CreateCharacter 逍遥客,101,200", mServer.mRequests);
		EngineLoop.Step(0.02f);
		Assert.Equal("逍遥客 Lv.1", GameObject.Find(SelectPanel + "/Role0/Name").GetComponent<UILabel>().text);

		// A version error shows the auth tips with its message but not the server-full tips;
		// SERVER_FULL then shows the latter.
		Post((int)InterSourceList.uitouimsgtype.LOGON, (int)InterSourceList.LoginMessage.LOGIN_VER_ERROR);
		EngineLoop.Step(0.02f);
		Assert.Equal("登陆失败，请稍后再试！", mUI._LoginController.tipsText.text);
		Assert.True(mUI._LoginController.mAuthenTips.activeSelf);
		Assert.False(mUI._LoginController.mServerFullTips.activeSelf);
		Post((int)InterSourceList.uitouimsgtype.LOGON, (int)InterSourceList.LoginMessage.SERVER_FULL);
		EngineLoop.Step(0.02f);
		Assert.True(mUI._LoginController.mServerFullTips.activeSelf);
	}

	[Fact]
	public void ADroppedGameReconnectsWhenTheServerIsBack()
	{
		EnterGame();
		// Stopping the game socket opens ConnectAgain with state 5; restarting it reconnects and
		// sends StartGame a second time.
		mServer.StopGameSocket();
		Assert.True(TestUtil.StepUntil(() => Open(ConnectAgain)));
		Assert.False(Global.mInterClient.mInGame);
		Assert.Equal(5, DisplayMap.mConnectState);

		mServer.StartGameSocket();
		Assert.True(TestUtil.StepUntil(() => Global.mInterClient.mInGame && !Open(ConnectAgain)));
		Assert.Equal(0, DisplayMap.mConnectState);
		Assert.Equal(2, mServer.mRequests.Count(r => r == "StartGame 1001"));
	}

	[Fact]
	public void AGameServerDownFor15SecondsOpensTheNoNetworkTips()
	{
		EnterGame();
		mServer.StopGameSocket();
		Assert.True(TestUtil.StepUntil(() => Open(ConnectAgain)));
		// After 14 s the tips have not appeared; past 15 s NoNetworkTips replaces ConnectAgain.
		EngineLoop.Run(14f, 0.1f);
		Assert.False(Open(NoNetwork));
		EngineLoop.Run(1.2f, 0.1f);
		Assert.True(TestUtil.StepUntil(() => Open(NoNetwork)));
		Assert.False(Open(ConnectAgain));
	}

	[Fact]
	public void AClosedSessionGoesBackToTheSignInAndShowsTheReasonAfterASecond()
	{
		EnterGame();
		int calls = UCGameSdk.mCalls.Count;
		// A kick logs out of the SDK and logs in again; the reason reaches the tips only after
		// about a second.
		mServer.Kick("账号在别处登录");
		Assert.True(TestUtil.StepUntil(() => UCGameSdk.mCalls.Skip(calls).Contains("logout")));
		Assert.Equal(new[] { "logout", "login" }, UCGameSdk.mCalls.Skip(calls).Where(c => c == "logout" || c == "login"));
		Assert.False(Global.mInterClient.mInGame);
		Assert.NotEqual("账号在别处登录", mUI._LoginController.tipsText.text);
		EngineLoop.Run(1.1f, 0.05f);
		Assert.Equal("账号在别处登录", mUI._LoginController.tipsText.text);
		Assert.True(mUI._LoginController.mAuthenTips.activeSelf);
		Assert.True(TestUtil.StepUntil(() => Open(LoginPanel)));
	}

	[Fact]
	public void AClosedSessionWithoutAReasonShowsNothing()
	{
		EnterGame();
		mServer.Kick("");
		Assert.True(TestUtil.StepUntil(() => !Global.mInterClient.mInGame));
		EngineLoop.Run(1.5f, 0.05f);
		// A null label text counts as empty here, so an empty kick reason must leave the tips
		// blank and hidden.
		Assert.Equal(string.Empty, mUI._LoginController.tipsText.text ?? string.Empty);
		Assert.False(mUI._LoginController.mAuthenTips.activeSelf);
	}

	[Fact]
	public void PaymentAsksForAnOrderAndTheSdkAnswersUnpaid()
	{
		EnterGame();
		// A charge of 100 asks the web server for an order id, then calls the SDK's pay with 10
		// and that id; the unpaid answer leaves the alert shown.
		mRecieve.ChargeCoin(100);
		Assert.True(TestUtil.StepUntil(() => UCGameSdk.mCalls.Any(c => c.StartsWith("pay "))));
		Assert.Contains("/uc/client.php GET_CPID", mServer.mWebRequests);
		Assert.Equal("pay 10 c1#7", UCGameSdk.mCalls.Single(c => c.StartsWith("pay ")));
		EngineLoop.Frames(5);
		Assert.Equal("正在获取充值服务器信息，请稍候", Global.mAlertText);
	}

	[Fact]
	public void AnEmptyOrderIdMeansPaymentIsUnavailable()
	{
		// An empty order id stops the charge with an alert before any pay call.
		mServer.mUc["cpid"] = "";
		EnterGame();
		mRecieve.ChargeCoin(100);
		Assert.True(TestUtil.StepUntil(() => Global.mAlertText == "充值暂时不可用，请稍后再试。"));
		Assert.DoesNotContain(UCGameSdk.mCalls, c => c.StartsWith("pay "));
	}

	[Fact]
	public void VipFollowsTheServiceAndTheVipTimeCountsFromTheLogOn()
	{
		SignIn();
		// isUCVip answers from a stored flag: it stays false right after vipStatus changes on the
		// server until a later CHECK_VIP has set the private mIsUCVip.
		Assert.False(mRecieve.isUCVip());
		Assert.True(TestUtil.StepUntil(() => mServer.mWebRequests.Contains("/uc/client.php CHECK_VIP")));
		System.Threading.Thread.Sleep(200);
		EngineLoop.Frames(5);
		Assert.False(mRecieve.isUCVip());

		mServer.mUc["vipStatus"] = 1;
		Assert.False(mRecieve.isUCVip());
		FieldInfo isVip = typeof(Recieve).GetField("mIsUCVip", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.True(TestUtil.StepUntil(() => (bool)isVip.GetValue(mRecieve)));
		Assert.True(mRecieve.isUCVip());

		Click(LoginPanel + "/Enter");
		Assert.True(TestUtil.StepUntil(() => Open(SelectPanel)));
		Click(SelectPanel + "/Start");
		Assert.True(TestUtil.StepUntil(() => Global.mInterClient.mInGame && DisplayMap.mTarget != null));
		Dictionary<object, object> vip = new Dictionary<object, object>();
		// A VIP end time one hour past mLoadtime gives VIPTIME between 3590 and 3600 seconds, and
		// the VIP effect stays hidden.
		vip["level"] = Global.mInterClient.mMainCharacter.mLoadtime + 3600;
		Post((int)InterSourceList.uitouimsgtype.VIP_TIME, vip);
		EngineLoop.Step(0.02f);
		Assert.InRange(UIMsgReceive.VIPTIME, 3590, 3600);
		Assert.False(mUI._DisplayGround._LeftTopController.VipButtonEffecObj.activeSelf);
	}

	[Fact]
	public void TheFirstLiveLoginAddressAnswersAndIsKeptFirst()
	{
		// A free port that nothing listens on serves as the dead login host.
		string dead = "127.0.0.1:" + StandIn.FreePort();
		Initializer.mLoginHosts.Clear();
		Initializer.mLoginHosts.Add(dead);
		Initializer.mLoginHosts.Add(mServer.WebHost);
		SignIn();
		// The live host is saved as best and moved ahead of the dead one in mIps.
		Assert.Equal(mServer.WebHost, PlayerPrefs.GetString("login_best_ip"));
		IpAddr[] ips = (IpAddr[])typeof(Recieve).GetField("mIps", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mRecieve);
		Assert.Equal(new[] { mServer.WebHost, dead }, ips.Select(ip => ip.ToString()));

		Initializer.mLoginHosts.Clear();
		Initializer.mLoginHosts.Add(dead);
		Initializer.mLoginHosts.Add("127.0.0.1:" + StandIn.FreePort());
		string[] urls = Initializer.GetInstance().GetAllIps().Select(ip => "http://" + ip + "/uc/client.php").ToArray();
		List<WWW> failed = null;
		// With only dead hosts, the success callback must never run and the failure callback
		// receives every request, in URL order, each with an error.
		new TryAllUrls(mRecieve, urls, new WWWForm(), www => Assert.Fail("a dead address answered"), all => failed = all).Connect();
		Assert.True(TestUtil.StepUntil(() => failed != null));
		Assert.Equal(urls, failed.Select(w => w.url));
		Assert.All(failed, w => Assert.NotNull(w.error));
	}
}
