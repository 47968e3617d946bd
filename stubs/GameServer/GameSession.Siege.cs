// Stand-in for the game server's siege script ("WarKing") and its player descriptions, read from data/siege.json.
using System.Collections.Generic;
using LitJson;

namespace GameServer
{
	/// <summary>The message types the siege answers with, as the client numbers them.</summary>
	static class SiegeMsg
	{
		public const int INIT_ANOTHER_PLAYER_EQUIP = 0x5603;
		public const int INIT_NPC_TALK_BEGIN = 0x5606;
		/// <summary>The talk window of the siege panel; its talk 0 carries the panel state.</summary>
		public const int WINDOW = 53;
	}

	public partial class GameSession
	{
		/// <summary>Worships made on this connection, added to the data's count.</summary>
		int mWorships;

		/// <summary>
		/// IconTalk("WarKing", npc, event): every talk is answered with the panel state; the
		/// worship event (the first event string) first counts one worship.
		/// </summary>
		void OnIconTalkWarKing(JsonData args)
		{
			JsonData siege = StandIn.Data("siege");
			JsonData events = siege["events"];
			if (args.Count > 2 && (string)args[2] == (string)events[0])
			{
				mWorships++;
			}
			List<string> fields = new List<string>();
			fields.Add((string)siege["guild"]);
			fields.Add(((int)siege["worship"] + mWorships).ToString());
			fields.Add(((int)siege["days"]).ToString());
			for (int i = 0; i < siege["holders"].Count; i++) fields.Add((string)siege["holders"][i]);
			fields.Add(((int)siege["seconds"]).ToString());
			for (int i = 0; i < events.Count; i++) fields.Add((string)events[i]);

			JsonData talk = new JsonData();
			talk["windowid"] = SiegeMsg.WINDOW;
			talk["talkid"] = 0;
			talk["msg"] = string.Join("_", fields);
			Send(SiegeMsg.INIT_NPC_TALK_BEGIN, Typed("dict<object,object>", talk));
		}

		/// <summary>
		/// InfoPlayer(name): the item table entries of what the player wears, then the player
		/// himself; a name the data does not hold gets no answer.
		/// </summary>
		void OnInfoPlayer(JsonData args)
		{
			JsonData siege = StandIn.Data("siege");
			string name = (string)args[0];
			if (!siege["players"].ContainsKey(name))
			{
				return;
			}
			JsonData player = siege["players"][name];
			JsonData worn = new JsonData();
			worn.SetJsonType(JsonType.Object);
			JsonData items = player["mInfoItems"];
			for (int i = 0; i < items.Count; i++)
			{
				string type = ((int)items[i]["mTypeID"]).ToString();
				worn[type] = siege["items"][type];
			}
			Set("mItemDesp2", worn);
			Send(SiegeMsg.INIT_ANOTHER_PLAYER_EQUIP, player);
		}
	}
}
