// Stand-in for the UC sign-in and billing SDK: it answers each call the way the real SDK calls
// back, through SendMessage("OnUCGameSdkCallback", json) to the receiver object on the next frame.
// Sign-in makes a session id of its own; payment always answers unpaid; there is no UC service.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class UCGameSdk
{
	/// <summary>The object whose scripts get the callbacks (Recieve's object in the scene).</summary>
	public static string callbackObject = "AF_Recieve";
	/// <summary>Code of the unpaid answer to pay.</summary>
	public const int PAY_UNPAID = -500;

	static bool mInited, mLogined;
	static string mSid = "";
	static bool mPaid;
	/// <summary>Every call made to the SDK, by name, for the host's and the tests' eyes.</summary>
	public static readonly List<string> mCalls = new List<string>();

	class Runner : MonoBehaviour
	{
		internal readonly List<KeyValuePair<int, string>> mPending = new List<KeyValuePair<int, string>>();
		void Update()
		{
			foreach (var p in mPending.ToArray())
			{
				if (p.Key >= Time.frameCount) continue;
				mPending.Remove(p);
				GameObject receiver = GameObject.Find(callbackObject);
				if (receiver != null) receiver.SendMessage("OnUCGameSdkCallback", p.Value, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	static Runner mRunner;

	static void Callback(string type, int code, string dataJson)
	{
		if (mRunner == null) mRunner = new GameObject("UCGameSdk").AddComponent<Runner>();
		string json = "{\"callbackType\":\"" + type + "\",\"code\":" + code + ",\"data\":" + dataJson + "}";
		mRunner.mPending.Add(new KeyValuePair<int, string>(Time.frameCount, json));
	}
	static string Str(string s) { return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""; }

	/// <summary>Forgets the sign-in, as a new install would.</summary>
	public static void Reset() { mInited = false; mLogined = false; mSid = ""; mPaid = false; mRunner = null; mCalls.Clear(); }

	/// <summary>Makes the next payments answer paid; only a test calls this.</summary>
	public static void AnswerPaidForTest(bool paid) { mPaid = paid; }

	public static void setLogLevel(int level) { mCalls.Add("setLogLevel"); }
	public static void setOrientation(int orientation) { mCalls.Add("setOrientation"); }
	public static void setLoginUISwitch(int loginUISwitch) { mCalls.Add("setLoginUISwitch"); }

	public static void initSDK(bool debugMode, int logLevel, int cpId, int gameId, int serverId, string serverName, bool enablePayHistory, bool enableLogout)
	{
		mCalls.Add("initSDK");
		mInited = true;
		Callback("InitSDK", 0, Str("初始化成功"));
	}

	public static void login(bool enableGameAccount, string gameAccountTitle)
	{
		mCalls.Add("login");
		if (!mInited) { Callback("Login", -10, Str("未初始化")); return; }
		mLogined = true;
		mSid = "sid" + Guid.NewGuid().ToString("N");
		Callback("Login", 0, Str("登录成功"));
	}

	public static void logout()
	{
		mCalls.Add("logout");
		mLogined = false;
		mSid = "";
		Callback("Logout", 0, Str("注销成功"));
	}

	/// <summary>The session id of the signed-in account, empty when signed out.</summary>
	public static string getSid() { return mSid; }

	public static void pay(bool allowContinuousPay, float amount, int serverId, string roleId, string roleName, string grade, string customInfo, string notifyUrl)
	{
		string call = "pay " + amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + customInfo;
		mCalls.Add(call);
		UnityEngine.Debug.Log("UC SDK: " + call);
		if (!mLogined) { Callback("Pay", -11, Str("未登录")); return; }
		if (mPaid)
			Callback("Pay", 0, "{\"orderId\":\"" + Guid.NewGuid().ToString("N") + "\",\"orderAmount\":" + amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",\"payWayId\":1,\"payWayName\":\"test\"}");
		else
			Callback("Pay", PAY_UNPAID, Str("支付未完成"));
	}

	public static void notifyZone(string zoneName, string roleId, string roleName) { mCalls.Add("notifyZone " + zoneName); }
	public static void submitExtendData(string type, string json) { mCalls.Add("submitExtendData " + type); }
	public static void createFloatButton() { mCalls.Add("createFloatButton"); }
	public static void showFloatButton(double x, double y, bool visible) { mCalls.Add("showFloatButton"); }
	public static void destroyFloatButton() { mCalls.Add("destroyFloatButton"); }

	public static void enterUserCenter()
	{
		mCalls.Add("enterUserCenter");
		Callback("UserCenter", mLogined ? 0 : -11, Str(""));
	}

	public static void enterUI(string name)
	{
		mCalls.Add("enterUI " + name);
		Callback("EnterUI", mLogined ? 0 : -11, Str(name));
	}
}
