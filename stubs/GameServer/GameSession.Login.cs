// Stand-in for the game server's log-on side: log-on, the account's characters, entering the game
// with the main character, and closing or kicking a connection. Accounts come from data/server.json.
using System;
using LitJson;

namespace GameServer
{
	/// <summary>The log-on messages and result codes, numbered as the client numbers them.</summary>
	static class LoginMsg
	{
		public const int CONNECT = 0x5003;
		public const int LOGON = 0x5004;
		public const int DELETE_CHAR = 0x5005;
		public const int CREATE_CHAR = 0x5006;
		public const int SESSION_CLOSED = 0x5007;
		public const int ENTER = 0x5008;
		public const int SUCCESS = 0;
		public const int FAILED = 1;
		/// <summary>An ENTER result that sends the client back to log-on.</summary>
		public const int ENTER_FAILED = 2;
	}

	public partial class StandIn
	{
		/// <summary>The characters of each account by account name; an unknown account has none yet.</summary>
		public readonly JsonData mAccounts = Data("server")["accounts"];

		/// <summary>The account's character list (made empty on first use).</summary>
		internal JsonData Characters(string account)
		{
			if (!mAccounts.ContainsKey(account))
			{
				JsonData list = new JsonData();
				list.SetJsonType(JsonType.Array);
				mAccounts[account] = list;
			}
			return mAccounts[account];
		}

		/// <summary>Tells every connected client that its session was closed, with the reason shown to the player.</summary>
		public void Kick(string reason)
		{
			foreach (GameSession s in Sessions) s.Kick(reason);
		}
	}

	public partial class GameSession
	{
		/// <summary>The account logged on through this connection.</summary>
		public string mAccount = string.Empty;

		/// <summary>args: account, session, version. The reply names this server's id and name.</summary>
		void OnLogon(JsonData args)
		{
			mAccount = (string)args[0];
			Set("mServer", StandIn.Data("server")["server"]);
			Send(LoginMsg.LOGON, LoginMsg.SUCCESS);
		}

		/// <summary>Gives the account's characters; CONNECT tells the client the log-on is done.</summary>
		void OnListCharacter(JsonData args)
		{
			lock (mServer.mAccounts) Set("mCharList", JsonMapper.ToObject(mServer.Characters(mAccount).ToJson()));
			Send(LoginMsg.CONNECT, null);
		}

		/// <summary>args: name, job, gender. A name already taken fails.</summary>
		void OnCreateCharacter(JsonData args)
		{
			string name = (string)args[0];
			JsonData result = new JsonData();
			lock (mServer.mAccounts)
			{
				long last = 1000;
				bool taken = false;
				foreach (string account in mServer.mAccounts.Keys)
				{
					JsonData list = mServer.mAccounts[account];
					for (int i = 0; i < list.Count; i++)
					{
						last = Math.Max(last, Id(list[i]["mID"]));
						if ((string)list[i]["mName"] == name) taken = true;
					}
				}
				result["result"] = taken ? LoginMsg.FAILED : LoginMsg.SUCCESS;
				if (!taken)
				{
					JsonData c = new JsonData();
					c["mID"] = last + 1;
					c["mName"] = name;
					c["mLevel"] = 1;
					c["mGhostJob"] = (int)Id(args[1]);
					c["mGhostGender"] = (int)Id(args[2]);
					c["mVip"] = 0;
					mServer.Characters(mAccount).Add(c);
					result["resname"] = name;
				}
			}
			Send(LoginMsg.CREATE_CHAR, result);
		}

		/// <summary>args: character id.</summary>
		void OnDeleteCharacter(JsonData args)
		{
			int found;
			lock (mServer.mAccounts)
			{
				JsonData list = mServer.Characters(mAccount);
				found = FindCharacter(list, Id(args[0]));
				if (found >= 0)
				{
					JsonData rest = new JsonData();
					rest.SetJsonType(JsonType.Array);
					for (int i = 0; i < list.Count; i++) if (i != found) rest.Add(list[i]);
					mServer.mAccounts[mAccount] = rest;
				}
			}
			Send(LoginMsg.DELETE_CHAR, found >= 0 ? LoginMsg.SUCCESS : LoginMsg.FAILED);
		}

		/// <summary>
		/// args: character id. The client gets its main character (with the server time in Unix
		/// seconds as mLoadtime) and the map, then ENTER.
		/// </summary>
		void OnStartGame(JsonData args)
		{
			JsonData main = null;
			lock (mServer.mAccounts)
			{
				JsonData list = mServer.Characters(mAccount);
				int found = FindCharacter(list, Id(args[0]));
				if (found >= 0) main = JsonMapper.ToObject(list[found].ToJson());
			}
			if (main == null)
			{
				Send(LoginMsg.ENTER, LoginMsg.ENTER_FAILED);
				return;
			}
			JsonData data = StandIn.Data("server");
			foreach (string field in data["main"].Keys) main[field] = data["main"][field];
			main["mJob"] = main["mGhostJob"];
			main["mLoadtime"] = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			Set("mMainCharacter", main);
			JsonData map = data["map"];
			JsonData ghosts = new JsonData();
			ghosts.Add(main);
			map["mGhosts"] = ghosts;
			Set("mMap", map);
			Send(LoginMsg.ENTER, LoginMsg.SUCCESS);
			SendTasks();
			SendActivities();
		}

		/// <summary>The client leaves: the connection ends.</summary>
		void OnClose(JsonData args)
		{
			Drop();
		}

		/// <summary>Closes the client's session with a reason for the player; the client then leaves.</summary>
		public void Kick(string reason)
		{
			Send(LoginMsg.SESSION_CLOSED, reason);
		}

		static int FindCharacter(JsonData list, long id)
		{
			for (int i = 0; i < list.Count; i++) if (Id(list[i]["mID"]) == id) return i;
			return -1;
		}

		static long Id(JsonData d)
		{
			return d.IsLong ? (long)d : (int)d;
		}
	}
}
