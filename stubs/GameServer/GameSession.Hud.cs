// Stand-in for the game server's offline-reward ("lxgj") and market ("marketer") scripts as far as
// the minimap HUD asks them, and the activity windows it tells on entering, read from data/hud.json.
using System;
using LitJson;

namespace GameServer
{
	/// <summary>The message type and talk windows the HUD's scripts answer with, as the client numbers them.</summary>
	static class HudMsg
	{
		public const int INIT_NPC_TALK_BEGIN = 0x5606;
		public const int INIT_ACTIVITY_MESSAGE = 0x5501;
		public const int INIT_ACTIVITY_INFO = 0x5507;
		/// <summary>Offline reward window; its talk 3 reports the offline time.</summary>
		public const int OFFLINE_WINDOW = 41;
		public const int OFFLINE_REPORT = 3;
		/// <summary>Market window; its talk 10 gives the seconds the market offer lasts.</summary>
		public const int SIHUO_WINDOW = 46;
		public const int SIHUO_TIME = 10;
	}

	public partial class GameSession
	{
		/// <summary>
		/// IconTalk("lxgj", npc, "101"), the offline check: reports "hours#end?", the offline hours
		/// and the Unix second at which the offline reward can be taken.
		/// </summary>
		void OnIconTalklxgj(JsonData args)
		{
			if (args.Count < 3 || (string)args[2] != "101")
			{
				return;
			}
			JsonData hud = StandIn.Data("hud");
			long end = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + (int)hud["offlineSeconds"];
			HudTalk(HudMsg.OFFLINE_WINDOW, HudMsg.OFFLINE_REPORT, (int)hud["offlineHours"] + "#" + end + "?");
		}

		/// <summary>IconTalk("marketer", npc, "init"): the seconds left of the market offer ("seconds?").</summary>
		void OnIconTalkmarketer(JsonData args)
		{
			if (args.Count < 3 || (string)args[2] != "init")
			{
				return;
			}
			HudTalk(HudMsg.SIHUO_WINDOW, HudMsg.SIHUO_TIME, (int)StandIn.Data("hud")["sihuoSeconds"] + "?");
		}

		/// <summary>
		/// On entering: the enabled activity windows and the online reward's countdown, started now
		/// on the client's clock (seconds since the year 1).
		/// </summary>
		public void SendActivities()
		{
			JsonData hud = StandIn.Data("hud");
			JsonData windows = new JsonData();
			windows["windownid"] = Typed("list<int>", hud["windows"]);
			Send(HudMsg.INIT_ACTIVITY_MESSAGE, windows);
			JsonData online = new JsonData();
			online["NowTime"] = Typed("long", DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond);
			online["delay"] = hud["onlineSeconds"];
			JsonData countdowns = new JsonData();
			countdowns["1"] = Typed("dict<object,object>", online);
			Send(HudMsg.INIT_ACTIVITY_INFO, Typed("dict<object,object>", countdowns));
		}

		void HudTalk(int window, int talk, string msg)
		{
			JsonData t = new JsonData();
			t["windowid"] = window;
			t["talkid"] = talk;
			t["msg"] = msg;
			Send(HudMsg.INIT_NPC_TALK_BEGIN, Typed("dict<object,object>", t));
		}
	}
}
