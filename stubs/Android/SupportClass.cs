// Stand-in for the device's Java side that SDKApi reaches through AndroidJavaClass: the support
// library com.brivania.library.SupportClass (notification schedule, version, battery, update) and
// the activity that UnityPlayer.currentActivity gives. It keeps what it is told so that the host
// and the tests can see it, and prints what a player would see or the device would act on; there
// is no device.
using System.Collections.Generic;

namespace com.brivania.library
{
	public static class SupportClass
	{
		public class Notify
		{
			public int mHour = -1, mMinute = -1, mMinutesAfter = -1;
			public string mTitle, mContent;
			public override string ToString()
			{
				return mMinutesAfter >= 0 ? mTitle + ": " + mContent + " in " + mMinutesAfter + " min"
					: string.Format("{0:00}:{1:00} {2}: {3}", mHour, mMinute, mTitle, mContent);
			}
		}

		/// <summary>The daily schedule (hour and minute) and the one-shot notifications (minutes after).</summary>
		public static readonly List<Notify> mDaily = new List<Notify>();
		public static readonly List<Notify> mOnce = new List<Notify>();
		public static bool mNotifyEnabled;
		public static string mVersion = "1.0.0";
		/// <summary>Charge from 0 to 1.</summary>
		public static float mBattery = 1f;
		public static string mUpdateUrl = "";
		/// <summary>Each update offer made to the player: version, download url, description.</summary>
		public static readonly List<string[]> mUpdateOffers = new List<string[]>();

		public static void Reset()
		{
			mDaily.Clear(); mOnce.Clear(); mUpdateOffers.Clear();
			mNotifyEnabled = false; mBattery = 1f; mUpdateUrl = "";
			com.unity3d.player.UnityPlayer.currentActivity.mCalls.Clear();
		}

		public static string A_GetUpdateUrl() { return mUpdateUrl; }
		public static void A_CheckUpdate(string version, string url, string description)
		{
			mUpdateOffers.Add(new[] { version, url, description });
			UnityEngine.Debug.Log("device: update offered: version " + version + ", " + url + ", " + description);
		}
		public static string A_GetVersion() { return mVersion; }
		public static float A_GetBattery() { return mBattery; }
		public static void A_SetNotifyEnabled(bool enabled)
		{
			mNotifyEnabled = enabled;
			UnityEngine.Debug.Log("device: reminders " + (enabled ? "enabled" : "disabled"));
		}
		public static void A_AddNotifyAt(int hour, int minute, string title, string content)
		{
			Add(mDaily, new Notify { mHour = hour, mMinute = minute, mTitle = title, mContent = content });
		}
		public static void A_AddNotifyAfter(string title, string content, int minutesAfter)
		{
			Add(mOnce, new Notify { mMinutesAfter = minutesAfter, mTitle = title, mContent = content });
		}
		static void Add(List<Notify> list, Notify n)
		{
			list.Add(n);
			UnityEngine.Debug.Log("device: reminder set, " + (n.mMinutesAfter >= 0 ? "" : "daily at ") + n);
		}
		public static void A_ClearAfterNotify()
		{
			mOnce.Clear();
			UnityEngine.Debug.Log("device: one-shot reminders cleared");
		}
		public static void A_ShowAllNotify()
		{
			foreach (Notify n in mDaily) UnityEngine.Debug.Log("notify " + n);
			foreach (Notify n in mOnce) UnityEngine.Debug.Log("notify " + n);
		}
	}
}

namespace com.unity3d.player
{
	public class Activity
	{
		/// <summary>The calls the game made on the activity, by name.</summary>
		public readonly List<string> mCalls = new List<string>();
		public void A_QuitDialog() { mCalls.Add("A_QuitDialog"); UnityEngine.Debug.Log("quit dialog shown"); }
	}

	public static class UnityPlayer
	{
		public static readonly Activity currentActivity = new Activity();
	}
}
