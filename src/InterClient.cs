using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;
using UnityEngine;
using InterSource;

namespace InterMsg.Client
{
	/// <summary>
	/// The game's client for the game server: a TCP connection to config.serverIP:serverPort
	/// carrying one JSON object a line (UTF-8).
	///
	/// Requests: each request method sends {"op": its name, "args": [its arguments in order]}
	/// while connected, and is recorded in mSent.
	///
	/// Replies, read on a background thread, are of two kinds:
	///  - {"type": msgType, "dir": msgDirection (optional), "param": value} becomes an
	///    InterSource.Msgparam posted to UIMsgReceive's queue (netToui). The value is decoded by
	///    WireValue.Decode (plain JSON or {"$": type, "v": value}). Some messages also become the
	///    client's state first: ENTER carrying ENTER_SUCESS marks the client as in the game
	///    (mInGame); the payload of INIT_ACTIVITY_MESSAGE becomes mEnable_Window, of
	///    INIT_ACTIVITY_INFO mCountDownTime, of INIT_BLACKBOARDMSG mBlackBoardMsg, of
	///    USER_TEAM_INFO mTeamInfo and of USER_TEAM_STA mTeamSta. The player described by
	///    INIT_ANOTHER_PLAYER_EQUIP (a ghost) goes into mMap.mMiniGhosts under its id, and the
	///    message then carries {"name", "player_id" (uint)}. INSERT_TASK carries an InterTask
	///    (an object with its field names).
	///  - {"set": field, "param": value} sets the client's own state and posts nothing:
	///    mCharList (a list of ghosts), mMainCharacter (a ghost; merged into the current one; one
	///    carrying mLoadtime marks the log-on time, UIMsgReceive.LoginTime),
	///    mMap ({"mMap_ID", "mMap_Name", "mGhosts", "mMiniGhosts"}, ghosts as lists or id-keyed objects),
	///    mItemDesp2 (item type id -> {"mName", "mIconID", "mInnerID"}; merged), mEnable_Window,
	///    mCountDownTime, mBlackBoardMsg, mVcoinShopNpcID, mTeamInfo, mTeamSta, and mServer
	///    ({"id", "name"} of the server logged on to: DisplayMap.mServerId, mServerName). A ghost is an
	///    object with InterGhost's field names; its mInfoItems a list of {"mTypeID","mPosition"}.
	///
	/// A connection that drops while in use posts DESTORY_CONNECT with status 1 (not 0, which
	/// asks for a new connection); DestroyTheEnd closes it without posting anything.
	/// </summary>
	public class InterClient
	{
		/// <summary>The characters of the account, filled by the reply to ListCharacter.</summary>
		public List<InterGhost> mCharList = new List<InterGhost>();
		/// <summary>The played character; null until the game is entered.</summary>
		public InterMainPlayer mMainCharacter;
		public InterMap mMap = new InterMap();
		/// <summary>Enabled activity windows: "windownid" holds a List&lt;int&gt; of window ids (none at first).</summary>
		public Dictionary<string, object> mEnable_Window = NoWindows();
		/// <summary>Item descriptions by item type id, filled on demand (GetItemDesp).</summary>
		public Dictionary<int, ItemDesp> mItemDesp2 = new Dictionary<int, ItemDesp>();
		/// <summary>Running countdowns; each value a Dictionary&lt;object, object&gt; with "NowTime" (long) and "delay" (int).</summary>
		public Dictionary<object, object> mCountDownTime = new Dictionary<object, object>();
		/// <summary>Text of the map's blackboard; empty when there is none.</summary>
		public string mBlackBoardMsg = string.Empty;
		/// <summary>Id of the NPC whose goods make up the virtual-coin shop.</summary>
		public uint mVcoinShopNpcID;
		/// <summary>The team as last told by the server (read by the task side bar's team view).</summary>
		public object mTeamInfo;
		/// <summary>The team members' states as last told by the server.</summary>
		public object mTeamSta;
		/// <summary>True from a successful ENTER until DestroyTheEnd.</summary>
		public bool mInGame;
		/// <summary>Every request line sent, oldest first.</summary>
		public List<string> mSent = new List<string>();

		private TcpClient mClient;
		private StreamWriter mWriter;
		private UIMsgReceive mReceiver;
		private volatile bool mDestroyed;
		private readonly object mSendLock = new object();

		public bool Connected
		{
			get { return mWriter != null; }
		}

		/// <summary>
		/// Opens a connection to config.serverIP:config.serverPort, dropping any earlier one, and
		/// starts reading replies. A failed attempt is logged and gives false.
		/// </summary>
		public bool Connect()
		{
			Close();
			mDestroyed = false;
			if (Global.mUIReceive != null)
			{
				mReceiver = Global.mUIReceive.GetComponent<UIMsgReceive>();
			}
			TcpClient client = new TcpClient();
			try
			{
				client.Connect(config.serverIP, config.serverPort);
			}
			catch (Exception e)
			{
				Debug.Log("InterClient: cannot connect to " + config.serverIP + ":" + config.serverPort + ": " + e.Message);
				client.Close();
				return false;
			}
			NetworkStream stream = client.GetStream();
			lock (mSendLock)
			{
				mClient = client;
				mWriter = new StreamWriter(stream, new UTF8Encoding(false));
				mWriter.NewLine = "\n";
			}
			Thread reader = new Thread(() => Read(client, new StreamReader(stream, new UTF8Encoding(false))));
			reader.IsBackground = true;
			reader.Name = "InterClient";
			reader.Start();
			return true;
		}

		/// <summary>
		/// Closes the connection without reporting it and forgets the session: characters, the
		/// played character, map and activity state. Item descriptions are kept.
		/// </summary>
		public void DestroyTheEnd()
		{
			mDestroyed = true;
			if (Connected)
			{
				Send("Close");
			}
			Close();
			mInGame = false;
			mMainCharacter = null;
			mMap = new InterMap();
			lock (mCharList)
			{
				mCharList.Clear();
			}
			mEnable_Window = NoWindows();
			mCountDownTime = new Dictionary<object, object>();
			mBlackBoardMsg = string.Empty;
			mTeamInfo = null;
			mTeamSta = null;
		}

		#region log-on
		public void Logon(string account, string session, string version) { Send("Logon", account, session, version); }
		public void ListCharacter() { Send("ListCharacter"); }
		public void CreateCharacter(string name, int job, int gender) { Send("CreateCharacter", name, job, gender); }
		public void DeleteCharacter(uint id) { Send("DeleteCharacter", id); }
		public void StartGame(uint id) { Send("StartGame", id); }
		#endregion

		#region requests
		/// <summary>Talks to a server script (an activity, system or NPC script) with one parameter.</summary>
		public void IconTalk(string script, string npcName, string param) { Send("IconTalk", script, npcName, param); }
		public void VcoinShopList(int page, int type) { Send("VcoinShopList", page, type); }
		/// <summary>Asks for a player's full description (reply INIT_ANOTHER_PLAYER_EQUIP).</summary>
		public void InfoPlayer(string name) { Send("InfoPlayer", name); }
		public void GetVipinfo(int vip) { Send("GetVipinfo", vip); }
		public void GetItemDesp(int typeId, string name) { Send("GetItemDesp", typeId, name); }
		public void UpdateChinaLimit(string name, string idCard, bool isChild) { Send("UpdateChinaLimit", name, idCard, isChild); }
		public void ReqGuildShop(int page) { Send("ReqGuildShop", page); }
		public void OpenMail() { Send("OpenMail"); }
		public void GetMountDesp(int id) { Send("GetMountDesp", id); }
		public void GetMailTitle(int index) { Send("GetMailTitle", index); }
		public void GetMailItem(int index) { Send("GetMailItem", index); }
		public void GetMailData(int index) { Send("GetMailData", index); }
		public void GetChartInfo(int type, int page) { Send("GetChartInfo", type, page); }
		public void FriendFresh() { Send("FriendFresh"); }
		public void FriendChange(string name, int relation) { Send("FriendChange", name, relation); }
		public void FastTeam(string name) { Send("FastTeam", name); }
		public void CountDownFinish() { Send("CountDownFinish"); }
		public void CloseTrade() { Send("CloseTrade"); }
		/// <summary>Moves the main character to a point of a map (type and cost as the fly link gives them).</summary>
		public void Fly(string map, int x, int y, int type, string npcName, int cost) { Send("Fly", map, x, y, type, npcName, cost); }
		#endregion

		/// <summary>Sends one request line; without a connection it is only logged.</summary>
		public void Send(string op, params object[] args)
		{
			StringBuilder sb = new StringBuilder();
			JsonWriter w = new JsonWriter(sb);
			w.WriteObjectStart();
			w.WritePropertyName("op");
			w.Write(op);
			w.WritePropertyName("args");
			w.WriteArrayStart();
			foreach (object a in args)
			{
				if (a == null) w.Write(null);
				else if (a is int) w.Write((int)a);
				else if (a is uint) w.Write((long)(uint)a);
				else if (a is long) w.Write((long)a);
				else if (a is bool) w.Write((bool)a);
				else if (a is float) w.Write((double)(float)a);
				else if (a is double) w.Write((double)a);
				else w.Write(a.ToString());
			}
			w.WriteArrayEnd();
			w.WriteObjectEnd();
			string line = sb.ToString();
			lock (mSendLock)
			{
				if (mWriter == null)
				{
					Debug.Log("InterClient: not connected, dropped " + line);
					return;
				}
				try
				{
					mWriter.WriteLine(line);
					mWriter.Flush();
					lock (mSent)
					{
						mSent.Add(line);
					}
				}
				catch (Exception e)
				{
					Debug.Log("InterClient: send failed: " + e.Message);
				}
			}
		}

		void Close()
		{
			lock (mSendLock)
			{
				if (mClient != null)
				{
					mClient.Close();
				}
				mClient = null;
				mWriter = null;
			}
		}

		void Read(TcpClient client, StreamReader reader)
		{
			try
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (line.Trim().Length == 0)
					{
						continue;
					}
					try
					{
						Receive(line);
					}
					catch (Exception e)
					{
						Debug.Log("InterClient: bad reply " + line + ": " + e.Message);
					}
				}
			}
			catch (Exception e)
			{
				if (!mDestroyed && client == mClient)
				{
					Debug.Log("InterClient: connection lost: " + e.Message);
				}
			}
			// A connection closed by DestroyTheEnd or by a newer Connect is not reported.
			if (mDestroyed || client != mClient)
			{
				return;
			}
			Close();
			Msgparam lost = new Msgparam();
			lost.msgType = (int)InterSourceList.uitouimsgtype.DESTORY_CONNECT;
			lost.param = 1;
			Post(lost);
		}

		/// <summary>Handles one reply line (see the class summary).</summary>
		public void Receive(string line)
		{
			if (mDestroyed)
			{
				return;
			}
			JsonData data = JsonMapper.ToObject(line);
			if (data.ContainsKey("set"))
			{
				SetState((string)data["set"], data.ContainsKey("param") ? WireValue.Decode(data["param"]) : null);
				return;
			}
			Msgparam msg = new Msgparam();
			msg.msgType = (int)data["type"];
			msg.msgDirection = data.ContainsKey("dir") ? (int)data["dir"] : 0;
			msg.param = data.ContainsKey("param") ? WireValue.Decode(data["param"]) : null;
			Keep(msg);
			Post(msg);
		}

		/// <summary>
		/// The messages whose handlers read the client's state rather than the payload: their
		/// payload becomes that state before they are posted.
		/// </summary>
		void Keep(Msgparam msg)
		{
			switch (msg.msgType)
			{
				case (int)InterSourceList.uitouimsgtype.ENTER:
					if (msg.param is int && (int)msg.param == (int)InterSourceList.EnterGame.ENTER_SUCESS)
					{
						mInGame = true;
					}
					break;
				case (int)InterSourceList.uitouimsgtype.INIT_ACTIVITY_MESSAGE:
					if (msg.param is IDictionary)
					{
						SetState("mEnable_Window", msg.param);
					}
					break;
				case (int)InterSourceList.uitouimsgtype.INIT_ACTIVITY_INFO:
					if (msg.param is IDictionary)
					{
						SetState("mCountDownTime", msg.param);
					}
					break;
				case (int)InterSourceList.uitouimsgtype.INIT_BLACKBOARDMSG:
					SetState("mBlackBoardMsg", msg.param as string);
					break;
				case (int)InterSourceList.uitouimsgtype.USER_TEAM_INFO:
					mTeamInfo = msg.param;
					break;
				case (int)InterSourceList.uitouimsgtype.USER_TEAM_STA:
					mTeamSta = msg.param;
					break;
				case (int)InterSourceList.uitouimsgtype.INSERT_TASK:
					// The task handler reads an InterTask: the object's fields by their names.
					msg.param = WireValue.ToType(msg.param, typeof(InterTask));
					break;
				case (int)InterSourceList.uitouimsgtype.INIT_ANOTHER_PLAYER_EQUIP:
					if (msg.param is IDictionary)
					{
						InterGhost other = (InterGhost)WireValue.ToType(msg.param, typeof(InterGhost));
						lock (mMap.mMiniGhosts)
						{
							mMap.mMiniGhosts[other.mID] = other;
						}
						Dictionary<object, object> info = new Dictionary<object, object>();
						info["name"] = other.mName;
						info["player_id"] = other.mID;
						msg.param = info;
					}
					break;
			}
		}

		void SetState(string field, object value)
		{
			switch (field)
			{
				case "mCharList":
					lock (mCharList)
					{
						mCharList.Clear();
						foreach (object o in WireValue.Entries(value))
						{
							mCharList.Add((InterGhost)WireValue.ToType(o, typeof(InterGhost)));
						}
					}
					break;
				case "mMainCharacter":
					if (value == null)
					{
						mMainCharacter = null;
						break;
					}
					InterMainPlayer player = mMainCharacter ?? new InterMainPlayer();
					WireValue.Fill(player, (IDictionary)value);
					mMainCharacter = player;
					// mLoadtime is the server time at log-on: the UI counts the seconds since then.
					if (((IDictionary)value).Contains("mLoadtime"))
					{
						UIMsgReceive.LoginTime = DateTime.Now.ToUniversalTime().Ticks;
					}
					break;
				case "mMap":
					IDictionary m = (IDictionary)value;
					InterMap map = new InterMap();
					if (m.Contains("mMap_ID"))
					{
						map.mMap_ID = (string)m["mMap_ID"];
					}
					if (m.Contains("mMap_Name"))
					{
						map.mMap_Name = (string)m["mMap_Name"];
					}
					if (m.Contains("mGhosts"))
					{
						foreach (object o in WireValue.Entries(m["mGhosts"]))
						{
							InterGhost g = (InterGhost)WireValue.ToType(o, typeof(InterGhost));
							map.mGhosts[g.mID.ToString()] = g;
						}
					}
					if (m.Contains("mMiniGhosts"))
					{
						foreach (object o in WireValue.Entries(m["mMiniGhosts"]))
						{
							InterGhost g = (InterGhost)WireValue.ToType(o, typeof(InterGhost));
							map.mMiniGhosts[g.mID] = g;
						}
					}
					mMap = map;
					break;
				case "mItemDesp2":
					lock (mItemDesp2)
					{
						foreach (DictionaryEntry e in (IDictionary)value)
						{
							int id = (int)WireValue.ToType(e.Key, typeof(int));
							mItemDesp2[id] = (ItemDesp)WireValue.ToType(e.Value, typeof(ItemDesp));
						}
					}
					break;
				case "mServer":
					DisplayMap.mServerId = (string)((IDictionary)value)["id"];
					DisplayMap.mServerName = (string)((IDictionary)value)["name"];
					break;
				case "mEnable_Window":
					mEnable_Window = (Dictionary<string, object>)WireValue.ToType(value, typeof(Dictionary<string, object>));
					break;
				case "mCountDownTime":
					mCountDownTime = (Dictionary<object, object>)WireValue.ToType(value, typeof(Dictionary<object, object>));
					break;
				case "mBlackBoardMsg":
					mBlackBoardMsg = value == null ? string.Empty : (string)value;
					break;
				case "mVcoinShopNpcID":
					mVcoinShopNpcID = (uint)WireValue.ToType(value, typeof(uint));
					break;
				case "mTeamInfo":
					mTeamInfo = value;
					break;
				case "mTeamSta":
					mTeamSta = value;
					break;
				default:
					Debug.Log("InterClient: unknown state " + field);
					break;
			}
		}

		static Dictionary<string, object> NoWindows()
		{
			Dictionary<string, object> windows = new Dictionary<string, object>();
			windows["windownid"] = new List<int>();
			return windows;
		}

		void Post(Msgparam msg)
		{
			if (mReceiver != null)
			{
				mReceiver.netToui(msg);
			}
			else
			{
				Debug.Log("InterClient: no UI for message " + msg.msgType);
			}
		}
	}
}
