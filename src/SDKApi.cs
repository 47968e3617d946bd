/*
 * Wraps calls from Unity into Android Java code: static methods of a support library class, and
 * instance methods of the current Unity activity. A self-update check is built on them. update
 * asks the library for an XML URL, downloads it in a coroutine run on the caller's MonoBehaviour,
 * and passes the version, description and matching download URL back to the library.
 */
using System;
using System.Xml.Linq;
using System.Collections;
using UnityEngine;

public sealed class SDKApi
{
	const string SUPPORT_CLASS = "com.brivania.library.SupportClass";

	//---------------------------------------------------------
	// 自动更新
	//---------------------------------------------------------
	public static void update(MonoBehaviour obj, string fromId)
	{
		androidUpdate(obj, fromId);
	}

	private static void androidUpdate(MonoBehaviour obj, string fromId)
	{
		string url = U3D_GetFromLibrary<string>("A_GetUpdateUrl");

		// The coroutine runs on obj, so it needs that MonoBehaviour to stay active until the
		// download ends.
		obj.StartCoroutine(tryUpdate(url, fromId));
	}

	private static IEnumerator tryUpdate(string url, string fromId)
	{
		WWW www = new WWW(url);
		yield return www;

		string version = string.Empty;
		string download_url = string.Empty;
		string description = string.Empty;
		if (www.error == null)
		{
			try
			{
				XDocument xmlFile = XDocument.Parse(www.text.Trim());
				XElement info = xmlFile.Element("info");
				version = info.Element("version").Value;
				description = info.Element("description").Value;
				// Takes the first url element whose id attribute equals fromId, e.g. fromId "1"
				// matches url id="1".
				foreach (XElement the_url in info.Elements("url"))
				{
					if (the_url.Attribute("id").Value == fromId)
					{
						download_url = the_url.Value;
						break;
					}
				}
			}
			catch {
				;
			}
		}

		www.Dispose();
		// The library is notified only when all three values were found, so a failed download or a
		// partial read sends nothing.
		if (!string.IsNullOrEmpty(version) && !string.IsNullOrEmpty(download_url) && !string.IsNullOrEmpty(description))
		{
			U3D_SendToLibrary("A_CheckUpdate", version, download_url, description);
		}
	}	

	//---------------------------------------------------------
	// 获取手机硬件信息
	//---------------------------------------------------------
	public static string getVersion()
	{
		return U3D_GetFromLibrary<string>("A_GetVersion");
	}

	public static float getBatteryPercent()
	{
		return U3D_GetFromLibrary<float>("A_GetBattery");
	}

	//---------------------------------------------------------
	// 定时推送通知
	//---------------------------------------------------------
	public static void setNotifyEnabled(bool enabled)
	{
		U3D_SendToLibrary("A_SetNotifyEnabled", enabled);
	}

	public static void addNotifyAt(int hour, int minute, string title, string content)
	{
		U3D_SendToLibrary("A_AddNotifyAt", hour, minute, title, content);
	}

	public static void addNotifyAfter(string title, string content, int minutesAfter)
	{
		U3D_SendToLibrary("A_AddNotifyAfter", title, content, minutesAfter);
	}

	public static void clearOnceTimeNotify()
	{
		U3D_SendToLibrary("A_ClearAfterNotify");
	}

	public static void showAllNotify()
	{
		U3D_SendToLibrary("A_ShowAllNotify");
	}

	//---------------------------------------------------------
	//---------------------------------------------------------
	/* unity调用android中的共通方法
    return:
    1. AndroidJavaClass: static方法类
    2. AndroidJavaObject: 对象方法类
    参数
    T:限个调用类型
    method:方法名
    args:android中调用方法的参数
    */
	public static T U3D_GetFromLibrary<T> (string method, params object[] args)
	{
		// Each call creates and disposes its own Java class handle, so nothing is cached between
		// calls.
		using (AndroidJavaClass jc = new AndroidJavaClass(SUPPORT_CLASS))
		{
			return jc.CallStatic<T>(method, args);
		}
	}

	public static void U3D_SendToLibrary(string method, params object[] args)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass(SUPPORT_CLASS))
		{
			jc.CallStatic(method, args);
		}
	}
	
	/* unity调用android中的自身方法
    1. 取得 UnityPlayer 中当前 Activity
    2. 取得该 Activity 的方法
    参数同 U3D_GetFromLibrary 方法
    */
	public static void U3D_SendToAndroid(string method, params object[] args)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			// The current activity is fetched on every call and released afterwards.
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call(method, args);
			}
		}
	}
	
	public static T U3D_GetFromAndroid<T> (string method, params object[] args)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				return jo.Call<T>(method, args);
			}
		}
	}
}
