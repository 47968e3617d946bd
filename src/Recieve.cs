/*
 * Connects the game to a payment and account SDK. Start initializes the SDK, and
 * OnUCGameSdkCallback turns its JSON callbacks into login, logout, payment and VIP handling.
 * Session checks, payment ids and VIP status are requested from the game's own servers through
 * TryAllUrls, which tries every address in mIps in order. The first server to answer is moved to
 * the front and saved in PlayerPrefs, so later requests try it first. A login asked for before the
 * SDK finishes initializing is held in shouldLogin until OnInitResult reports success. A confirmed
 * login builds uid and sends it to the game UI with SendMessage.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Recieve : MonoBehaviour
{
	/// <summary>
	/// Passed to the SDK pay call as the notification target for completed payments.
	/// </summary>
	private const string NOTIFY_URL = "http://203.0.113.10:9001/uc/pay_callback.php";

	public string uid = string.Empty;
	/// <summary>
	/// Set when Login runs before initialization has succeeded; OnInitResult clears it and calls
	/// Login once, so an early request is not lost.
	/// </summary>
	private bool shouldLogin = false;
	public bool mIsConnecting = false;
	/// <summary>
	/// Cached VIP flag: Logout clears it, the server VIP check can set it, and the SDK IsUCVip
	/// callback overwrites it.
	/// </summary>
	private bool mIsUCVip = false;

	/// <summary>
	/// Null until SetupIps runs on the first login callback; index 0 is the preferred server,
	/// reordered by MoveIpToFirst after each successful reply.
	/// </summary>
	private IpAddr[] mIps = null;
	private int mClientUrlIndex = 0;
	private string mClientUrl = null;
	/// <summary>
	/// Coin count from the last ChargeCoin, read later by GetCpidOK when the server answers.
	/// </summary>
	private int mCoinNum = 0;

	void Start()
	{
		InitSDK();
	}

	void Update()
	{
		// The Escape key (the Android back button) asks the activity to show its quit dialog.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SDKApi.U3D_SendToAndroid("A_QuitDialog");
		}
	}

	private void InitSDK()
	{
		// 设置SDK是否显示Log
		// 备注：这里设置的值与UCSDKProfile.xml中的log-level设置的值，取较大
		UCGameSdk.setLogLevel(UCConfig.logLevel);

		// 设置SDK支持的游戏屏幕朝向(UCOrientationLandscape：横版，UCOrientationPortrait：竖版)
		// 若设置的游戏屏幕朝向值与UCSDKProfile.xml中的Orientation不一致时，以此处设置的值优先
		UCGameSdk.setOrientation(UCConfig.orientation);

		// SDK直接进入登录UI的开关
		UCGameSdk.setLoginUISwitch(UCConfig.loginUISwitch);

		// Finishes asynchronously; the result arrives as an InitSDK callback handled by
		// OnInitResult.
		UCGameSdk.initSDK(UCConfig.debugMode, UCConfig.logLevel, UCConfig.cpid, UCConfig.gameid, UCConfig.serverid, UCConfig.servername, UCConfig.enablePayHistory, UCConfig.enableLogout);
	}

	public void Login()
	{
		if (UCConfig.inited)
		{
			// 立即调出SDK的登录界面
			UCGameSdk.login(false, string.Empty);
		}
		else
		{
			shouldLogin = true;
		}
	}

	public void SwitchAccount()
	{
		// Logout clears the VIP flag and calls the SDK logout only when logined is set; Login then
		// reopens the login screen or defers it until initialization.
		Logout();
		Login();
	}

	public void OpenAccountsManager()
	{
		UCGameSdk.enterUserCenter();
	}

	private void Logout()
	{
		mIsUCVip = false;

		if (UCConfig.logined)
		{
			UCGameSdk.logout();
		}
	}

	//========================================================================
	// 游戏向UC服务器发起session验证
	//========================================================================
	private void GetSessionOK(WWW www)
	{
		// Promotes the server that answered, so the next request starts with it.
		MoveIpToFirst(www.url);

		bool isValid = false;
		try 
		{
			string msg = www.text.Trim();
			// Only state.code equal to 1 counts as valid; a parse error, a missing key or any
			// other code leaves isValid false.
			JsonData jsonState = JsonMapper.ToObject(msg)["state"];
			int code = (int)jsonState["code"];
			if (code == 1)
			{
				isValid = true;
			}
		} catch {
			;
		}

		Global.mUIReceive.SendMessage("IsBackToLogin", isValid);
	}

	private void GetSessionError(List<WWW> www)
	{
		Global.mUIReceive.SendMessage("IsBackToLogin", false);
	}

	/// <summary>
	/// Starts an asynchronous check and returns at once; the outcome reaches the UI later as
	/// IsBackToLogin from GetSessionOK or GetSessionError.
	/// </summary>
	public void isSessionValid()
	{
		// One client URL per server, in the current mIps order, so the preferred server is tried
		// first; mIps must already be filled by SetupIps.
		string[] allClientUrls = new string[mIps.Length];
		for (int i=0; i<mIps.Length; i++)
		{
			allClientUrls[i] = GetClientUrl(mIps, i);
		}

		WWWForm form = new WWWForm();
		form.AddField("operation", "GET_SID");
		form.AddField("sid", UCGameSdk.getSid());

		TryAllUrls tryConnect = new TryAllUrls(this,
			allClientUrls,
			form,
			new OneSuccessedHandler(GetSessionOK),
			new AllFailedHandler(GetSessionError)
		);
		tryConnect.Connect();
	}

	private void Enter_Game()
	{
		// Hands uid to the game UI as a GETUSEID message with empty sessionId and pid fields, then
		// starts the update check.
		log("Enter_Game(), uid = " + uid);

		Dictionary<string, string> dicData = new Dictionary<string, string>();
		dicData["uid"] = uid;
		dicData["sessionId"] = string.Empty;
		dicData["pid"] = string.Empty;

		InterSource.Msgparam uitouiparam = new InterSource.Msgparam();
		uitouiparam.msgType = UIMsgType.GETUSEID;
		uitouiparam.param = dicData;
		Global.mUIReceive.SendMessage("uiToui", uitouiparam);

		checkUpdate();
	}

	private void checkUpdate()
	{
		SDKApi.update(this, "1");	// id for uc's update xml
	}

	//========================================================================
	// 充值
	//========================================================================
	private void GetCpidOK(WWW www)
	{
		MoveIpToFirst(www.url);

		string zoneId = DisplayMap.mServerId;
		string roleId = Global.mInterClient.mMainCharacter.mName;
		// The loading indicator is hidden whether or not the reply holds a usable cpid.
		Global.mUIReceive.GetComponent<UIMsgReceive>().JiaZai.SetActive(false);

		bool isValid = false;
		try 
		{
			Debug.Log("!!! GetCpidOK text = " + www.text.Trim());
			// A non-empty cpid is required before payment starts; a missing or empty one, or
			// unparsable text, leads to the alert below.
			string cpId = (string)JsonMapper.ToObject(www.text.Trim())["cpid"];
			if (!string.IsNullOrEmpty(cpId))
			{
				isValid = true;

				string roleLevel = Global.mInterClient.mMainCharacter.mLevel.ToString();
				// The coin count is divided by ten for the amount, e.g. 100 coins give 10.0.
				float payAmount = (float)mCoinNum / 10;
				// The cpid and zone are joined with '#', e.g. cpid a1 in zone 3 gives a1#3.
				string backParams = cpId + "#" + zoneId;
				UCGameSdk.pay(false, payAmount, UCConfig.serverid, uid, roleId, roleLevel, backParams, NOTIFY_URL);
			}
		} catch {
			;
		}

		if (!isValid)
		{
			Global.Alert("充值暂时不可用，请稍后再试。");
		}
	}

	private void GetCpidError(List<WWW> www)
	{
		Global.Alert("充值服务器暂不可用，请稍后再试");
		Global.mUIReceive.GetComponent<UIMsgReceive>().JiaZai.SetActive(false);
	}

	/// <summary>
	/// Stores the coin count and asks the servers for a cpid for this zone, account and role;
	/// GetCpidOK then opens the SDK pay screen.
	/// </summary>
	public void ChargeCoin(int coinNum)
	{
		mCoinNum = coinNum;

		Global.Alert("正在获取充值服务器信息，请稍候");

		string[] allClientUrls = new string[mIps.Length];
		for (int i=0; i<mIps.Length; i++)
		{
			allClientUrls[i] = GetClientUrl(mIps, i);
		}

		string zoneId = DisplayMap.mServerId;
		string roleId = Global.mInterClient.mMainCharacter.mName;

		WWWForm form = new WWWForm();
		form.AddField("operation", "GET_CPID");
		form.AddField("zoneId", zoneId);
		form.AddField("paytouser", uid);
		form.AddField("chrname", roleId);

		TryAllUrls tryConnect = new TryAllUrls(this,
			allClientUrls, form,
			new OneSuccessedHandler(GetCpidOK),
			new AllFailedHandler(GetCpidError)
		);
		tryConnect.Connect();
	}

	//========================================================================
	// UC VIP
	//========================================================================
	public bool isUCVip()
	{
		// The refresh is asynchronous, so this returns the flag as it stood before the call;
		// GetUcVipOK updates it when a server answers.
		refreshUcVip();
		return mIsUCVip;
	}

	public void OpenUCVip()
	{
		// 立即调出SDK的VIP界面
		UCGameSdk.enterUI("vip");
	}

	//========================================================================
	// 游戏向UC服务器发起获取UC VIP信息验证
	//========================================================================
	private void GetUcVipOK(WWW www)
	{
		MoveIpToFirst(www.url);

		try {
			Debug.Log("!!! GetUcVipOK text = " + www.text);
			JsonData jsonResult = JsonMapper.ToObject(www.text.Trim());
			JsonData jsonData = jsonResult["data"];
			// Status 1 sets the flag; any other status leaves it as it was rather than clearing
			// it.
			int status = (int)jsonData["status"];
			if (status == 1)
			{
				mIsUCVip = true;
			}
		} catch {
			;
		}
	}

	/// <summary>
	/// A failed VIP check leaves mIsUCVip unchanged.
	/// </summary>
	private void GetUcVipError(List<WWW> www)
	{
	}

	private void refreshUcVip()
	{
		string[] allClientUrls = new string[mIps.Length];
		for (int i=0; i<mIps.Length; i++)
		{
			allClientUrls[i] = GetClientUrl(mIps, i);
		}

		WWWForm form = new WWWForm();
		form.AddField("operation", "CHECK_VIP");
		form.AddField("sid", UCGameSdk.getSid());

		TryAllUrls tryConnect = new TryAllUrls(this,
			allClientUrls,
			form,
			new OneSuccessedHandler(GetUcVipOK),
			new AllFailedHandler(GetUcVipError)
		);
		tryConnect.Connect();
	}

	private void SetupIps()
	{
		// Runs its body only once, so later calls keep the learned order; the best address saved
		// by an earlier run is moved to the front.
		if (mIps == null)
		{
			mIps = Initializer.GetInstance().GetAllIps();
			if (PlayerPrefs.HasKey("login_best_ip"))
			{
				string strBestIp = PlayerPrefs.GetString("login_best_ip");
				MoveIpToFirst(strBestIp);
			}
		}
	}
	
	/// <summary>
	/// Swaps rather than shifts, e.g. [A,B,C] with index 2 becomes [C,B,A]; the first address is
	/// saved even when index is 0 or nothing moved.
	/// </summary>
	private void MoveIpToFirst(int index)
	{
		if (mIps == null) return;
		if ((index < 0) || (index >= mIps.Length)) return;
		if (index != 0)
		{
			IpAddr addr = mIps[0];
			mIps[0] = mIps[index];
			mIps[index] = addr;
		}

		PlayerPrefs.SetString("login_best_ip", mIps[0].Ip);
	}

	private void MoveIpToFirst(string ip)
	{
		if (mIps == null) return;
		int index = 0;
		for (int i = 1; i < mIps.Length; ++i)
		{
			if (ip.Contains(mIps[i].Ip))
			{
				index = i;
				break;
			}
		}

		if ((index < 0) || (index >= mIps.Length)) return;
		MoveIpToFirst(index);
	}

	private string GetClientUrl(IpAddr[] allIps, int index)
	{
		// Returns null for a null array or an index out of range; otherwise the IpAddr element is
		// formatted into the host part of the URL.
		if (allIps == null || index < 0 || index >= allIps.Length) return null;
		return string.Format("http://{0}/uc/client.php", allIps[index]);
	}

	// called by SDKMsgManager.handle(SDKCallbackVO)
	public void OnUCGameSdkCallback(string jsonstr)
	{
		log("UCCallbackMessage - OnUCGameSdkCallback message: jsonstr=" + jsonstr);

		// callbackType picks the handler and data is cast to the type that handler expects; an
		// unlisted callbackType is ignored.
		JsonData jsoncbmsg = JsonMapper.ToObject(jsonstr);
		string callbackType = (string)jsoncbmsg["callbackType"];
		int code = (int)jsoncbmsg["code"];
		JsonData jsondata = jsoncbmsg["data"];
			
		if (callbackType == "InitSDK")
		{
			OnInitResult(code, (string)jsondata);
		}
		else if (callbackType == "Login")
		{
			OnLoginResult(code, (string)jsondata);
		}
		else if (callbackType == "Logout")
		{
			OnLogout(code, (string)jsondata);
		}
		else if (callbackType == "FloatMenu")
		{
			OnFloatMenu(code, (string)jsondata);
		}
		else if (callbackType == "UserCenter")
		{
			OnUserCenter(code, (string)jsondata);
		}
		else if (callbackType == "EnterUI")
		{
			OnEnterUI(code, (string)jsondata);
		}
		else if (callbackType == "Pay")
		{
			OnPayCallback(code, jsondata);
		}
		else if (callbackType == "UPointCharge")
		{
			OnUPointCharge(code, (string)jsondata);
		}
		else if (callbackType == "IsUCVip")
		{
			OnIsUCVipResult(code, (bool)jsondata);
		}
		else if (callbackType == "GetUCVipInfo")
		{
			OnGetUCVipInfoResult(code, jsondata);
		}
		else if (callbackType == "ExitSDK")
		{
			OnExitSDK(code, (string)jsondata);
		}
	}

	private void OnInitResult(int code, string msg)
	{
		log(string.Format("UCCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		SendMessage("setMessage", string.Format("UCCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		// Code 0 is success; any other code shows the SDK's message in an alert.
		if (code == 0)
		{
			log("init succeeded");
			UCConfig.inited = true;
			// Replays a Login that arrived before initialization finished.
			if (shouldLogin)
			{
				shouldLogin = false;
				Login();
			}
		}
		else
		{
			log(string.Format("Failed initing UC game sdk, code={0}, msg={1}", code, msg));
			Global.Alert(msg);
		}
	}

	//========================================================================
	// 游戏向UC服务器发起session验证
	//========================================================================
	private void GetLoginOK(WWW www)
	{
		// On state.code 1 the account id from data becomes uid with a fixed prefix and Enter_Game
		// runs; any other outcome alerts and restarts login.
		MoveIpToFirst(www.url);

		bool isValid = false;
		try 
		{
			string msg = www.text.Trim();
			Debug.Log("!!! GetLoginOK msg = " + msg);
			JsonData jsonState = JsonMapper.ToObject(msg)["state"];
			int code = (int)jsonState["code"];
			if (code == 1)
			{
				JsonData jsonData = JsonMapper.ToObject(msg)["data"];
				string accountId = (string)jsonData["accountId"];
				isValid = true;
				uid = "uc_" + accountId;
				Enter_Game();
			}
		} catch (Exception) {
			;
		}

		if (!isValid)
		{
			Global.Alert("登录服务器认证错误，请重新登录");
			// Logs out and opens login again, so the player must sign in anew after a failed
			// server check.
			SwitchAccount();
		}
	}

	private void GetLoginError(List<WWW> www)
	{
		Global.Alert("登录服务器无响应，请检查网络");
		SwitchAccount();
	}

	private void OnLoginResult(int code, string msg)
	{
		// Fills mIps before the URLs below are built from it.
		SetupIps();

		log(string.Format("UCCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));
		if (code == 0)
		{
			string sid = UCGameSdk.getSid();
			log("login succeeded: sid=" + sid);
			
			// 创建浮点按钮
			UCGameSdk.createFloatButton();
			// Set here so that Logout will call the SDK logout.
			UCConfig.logined = true;
			
			// 显示浮点按钮
			// 在CP调用sdk的login接口成功之后再进行浮点按钮的创建和显示
			// 避免在初始化之前调用登陆接口，造成此处显示浮点按钮失败
			UCGameSdk.showFloatButton(100, 20, true);

			string[] allClientUrls = new string[mIps.Length];
			for (int i=0; i<mIps.Length; i++)
			{
				allClientUrls[i] = GetClientUrl(mIps, i);
			}
			
			WWWForm form = new WWWForm();
			form.AddField("operation", "GET_SID");
			form.AddField("sid", sid);

			TryAllUrls tryConnect = new TryAllUrls(this,
				allClientUrls,
				form,
				new OneSuccessedHandler(GetLoginOK),
				new AllFailedHandler(GetLoginError)
			);
			tryConnect.Connect();
		}
		else if (code == -600)
		{
			log("login UI exit, back to game UI");

			// Compares against the SDK's cancel message text; only that exact text opens the quit
			// dialog.
			if (msg == "取消登录")
			{
				SDKApi.U3D_SendToAndroid("A_QuitDialog");
			}

			refreshUcVip();
		}
		else
		{
			log(string.Format("Failed login, code={0}, msg={1}", code, msg));
		}
	}

	private void OnLogout(int code, string msg)
	{
		log(string.Format("UCCallbackMessage - OnLogout: code={0}, msg={1}", code, msg));
		if (code == 0)
		{
			// Clears the login state and uid, so checkShouldLogin will offer login again.
			UCConfig.logined = false;
			UCGameSdk.destroyFloatButton();
			uid = string.Empty;
		}
		else
		{
			log(string.Format("unknown error: code={0}, msg={1}", code, msg));
		}
	}

	private void OnFloatMenu(int code, string msg)
	{
		log(string.Format("UCCallbackMessage - OnFloatMenu: code={0}, msg={1}", code, msg));
		if (code == -700)
		{
			log("user opened the SDK UI");
		}
		else if (code == -701)
		{
			log("user closed the SDK UI, backed to game UI");
		}
	}

	private void OnPayCallback(int code, JsonData jsonOrder)
	{
		log(string.Format("UCCallbackMessage - OnPayCallback: code={0}", code));
		if (code == 0)
		{
			// 支付成功
			// CP可在此处进行交易订单信息的查验和游戏发货等处理
			string orderId = (string)jsonOrder["orderId"];
			int payWayId = (int)jsonOrder["payWayId"];
			string payWayName = (string)jsonOrder["payWayName"];

			float orderAmount = 0f;
			// orderAmount字段为数值型，在1.04(4.0.0)版本新增
			// 如果使用老版本SDK，jsonOrder["orderAmount"] 返回的是字符串类型
			// 下面代码解决在不同SDK版本下，获取jsonOrder["orderAmount"]解析异常的问题
			JsonData joOrderAmount = jsonOrder["orderAmount"];
			// The JSON type decides the conversion: int 6 gives 6.0, double 6.5 gives 6.5, and the
			// string "6.5" is parsed; unparsable text or other types leave 0 and are only logged.
			switch (joOrderAmount.GetJsonType())
			{
			case JsonType.Int:
				orderAmount = (int)joOrderAmount;
				break;
			case JsonType.Double:
				orderAmount = (float)(double)joOrderAmount;
				break;
			case JsonType.String:
				try
				{
					orderAmount = (float)Convert.ToDouble((string)joOrderAmount);
				}
				catch (Exception)
				{
					log("order amount is not a valid number");
				}
				break;
			default:
				log("order amount is not a valid json number");
				break;
			}

			log(string.Format("UCCallbackMessage - received order info: code={0}, orderId={1}, orderAmount={2:0.00}, payWayId={3}, payWayName={4}", code, orderId, orderAmount, payWayId, payWayName));
		}
	}

	private void OnUserCenter(int code, string msg)
	{
		log(string.Format("UCCallbackMessage - OnUserCenter: code={0}, msg={1}", code, msg));
		if (code == 0)
		{
			log("user closed the user center UI, backed to game UI");
		}
		else
		{
			log(string.Format("unknown error: code={0}, msg={1}", code, msg));
		}
	}

	private void OnUPointCharge(int code, string msg)
	{
		log(string.Format("UCCallbackMessage - OnUPointCharge: code={0}, msg={1}", code, msg));
		if (code == -701)
		{
			log("user closed the user center UI, backed to game UI");
		}
		else if (code == -10)
		{
			log("not inited");
		}
		else if (code == -11)
		{
			log("not logined");
		}
		else
		{
			log(string.Format("unknown error: code={0}, msg={1}", code, msg));
		}
	}

	private void OnEnterUI(int code, string msg)
	{
		log(string.Format("UCCallbackMessage - OnEnterUI: code={0}, msg={1}", code, msg));
	}

	private void OnIsUCVipResult(int code, bool isUCVip)
	{
		log(string.Format("UCCallbackMessage - OnIsUCVipResult: code={0}, isUCVip={1}", code, isUCVip));
		// Code 0 copies the SDK's answer; any other code clears the flag.
		if (code == 0)
		{
			mIsUCVip = isUCVip;
		}
		else
		{
			log(string.Format("failed get whether or not current user is a UC VIP member: code={0}", code));
			mIsUCVip = false;
		}
	}

	private void OnGetUCVipInfoResult(int code, JsonData jsonUCVipInfo)
	{
		log(string.Format("UCCallbackMessage - OnGetUCVipInfoResult: code={0}, data={1}", code, jsonUCVipInfo.ToJson()));
		if (code == 0)
		{
			// 游戏VIP用户状态
			// -1: 初始化
			//  1: 激活
			//  2: 过期
			//  3: 欠费
			int status = (int)jsonUCVipInfo["status"];	// 是否激活VIP
			// UC VIP等级，取值范围[0,100]
			// 初始状态为-1，大于等于0为激活过UC VIP
			int grade = (int)jsonUCVipInfo["grade"];	// VIP等级
			// 有效世界格式如：2014-01-02 15:18:20
			string validFrom = (string)jsonUCVipInfo["validFrom"];	// 有效开始时间
			string validTo = (string)jsonUCVipInfo["validTo"];		// 有效结束时间
			
			log(string.Format("status={0}, grade={1}, validFrom={2}, validTo={3}", status, grade, validFrom, validTo));

			JsonData jsonPrivilegeList = jsonUCVipInfo["privilegeList"];
			// Privileges are read only when privilegeList is an array; each entry's enjoy and pId
			// are logged.
			if (jsonPrivilegeList.IsArray)
			{
				int count = jsonPrivilegeList.Count;
				JsonData jsonPrivilege;
				int enjoy;
				int pId;
				for (int i = 0; i < count; i++)
				{
					jsonPrivilege = jsonPrivilegeList[i];
					enjoy = (int)jsonPrivilege["enjoy"];	// 权益开通情况
					pId = (int)jsonPrivilege["pId"];		// privilege加入需要的信息，都将在这里返回
					log(string.Format("privilege list[{0}]: enjoy={1}, pId={2}", i, enjoy, pId));
				}
			}
		}
		else
		{
			log(string.Format("failed get current user's UC VIP member info: code={0}", code));
		}
	}

	private void OnExitSDK(int code, string msg)
	{
		log(string.Format("UCCallbackMessage - OnExitSDK: code={0}, msg={1}", code, msg));
		// Code -702 quits the application.
		if (code == -702)
		{
			Application.Quit();
		}
		else if (msg == "继续游戏")
		{
			// If the player chose to continue, login is offered again after a delay.
			StartCoroutine(checkShouldLogin());
		}
	}

	private IEnumerator checkShouldLogin()
	{
		// Waits three seconds, then calls Login only when no account was confirmed, leaving a
		// logged-in player alone.
		yield return new WaitForSeconds(3);
		if (string.IsNullOrEmpty(uid))
			Login();
	}

	private void log(string msg)
	{
		Debug.Log(msg);
	}
	
	/*
	 * The function is used to retrieve the channel
	 */
	public string getChannel()
	{
		return "Android_uc";
	}
}
