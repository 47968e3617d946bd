/*
 * Schedules local notifications through SDKApi and forwards static calls to a Java support class.
 * Start picks a title from config.SongShen, stores it in mGame and registers three daily
 * notifications. Pausing or quitting replaces any one-time notification with a new one while
 * Global.eightDiagramsLeftMin is positive. The two static helpers each wrap a single static call
 * on SUPPORT_CLASS.
 */
using UnityEngine;

public class AndroidNotification : MonoBehaviour {
    const string SUPPORT_CLASS = "com.brivania.library.SupportClass";
    private string mGame;

    void Start() {
        if (config.SongShen) {
            mGame = "烈火斩";
        }
        else {
            mGame = "狂战天下";
        }
        // Registered as hour and minute pairs, so the three fire at 11:06, 12:20 and 20:06.
        SendInit(11, 6, mGame, "愿在主宰皇城的道路上助您一臂之力。");
        SendInit(12, 20, mGame, "武林争霸开启，高手云集等你战！");
        SendInit(20, 6, mGame, "皇城争霸即将开启！谁才是真正的王者！");
    }

    private void SendInit(int hour, int minute, string title, string message) {
        SDKApi.addNotifyAt(hour, minute, title, message);
    }

    void OnApplicationPause(bool pauseStatus) {
        // Notifications are enabled while the app is paused and disabled again when it resumes,
        // because pauseStatus is passed straight through.
        SDKApi.setNotifyEnabled(pauseStatus);
        if (pauseStatus && Global.eightDiagramsLeftMin > 0) {
            // Clearing first leaves at most one pending one-time notification, however often the
            // app is paused; the delay passed is Global.eightDiagramsLeftMin.
            SDKApi.clearOnceTimeNotify();
            SDKApi.addNotifyAfter(mGame, "八卦宝藏已聚满，请尽快领取！", Global.eightDiagramsLeftMin);
        }
    }

    void OnApplicationQuit()
	{
        Debug.Log("leftmin:" + Global.eightDiagramsLeftMin);
		if (Global.eightDiagramsLeftMin > 0) {
            SDKApi.clearOnceTimeNotify();
            
		    SDKApi.addNotifyAfter(mGame, "八卦宝藏已聚满，请尽快领取！", Global.eightDiagramsLeftMin);
		}
	}
    
    public static void U3D_SendToLibrary(string method, params object[] args)
    {
        // A new AndroidJavaClass is created for each call and disposed by the using block once the
        // static method returns.
        using (AndroidJavaClass jc = new AndroidJavaClass(SUPPORT_CLASS))
        {
            jc.CallStatic(method, args);
        }
    }

    public static T U3D_GetFromLibrary<T>(string method, params object[] args)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(SUPPORT_CLASS))
        {
            // Same pattern as above, but the Java method's return value is converted to T and
            // passed back.
            return jc.CallStatic<T>(method, args);
        }
    }
}
