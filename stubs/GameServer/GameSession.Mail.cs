// Stand-in for the game server's mail box: the mail list, titles, contents, claims of attachments
// and the item descriptions they need, answered from data/mail.json.
using System.Collections.Generic;
using LitJson;

namespace GameServer
{
	/// <summary>The mail box's message types (the client's InterSourceList.uitouimsgtype).</summary>
	public static class MailMsgType
	{
		public const int ACH_ENVELOP = 0x5701;
		public const int EMAIL_TITLELIST = 0x5702;
		public const int EMAIL_LOAD = 0x5703;
		public const int EMAIL_SUC = 0x5706;
	}

	public partial class GameSession
	{
		/// <summary>Mail states: 0 unread, 1 read (a reward still to claim), 2 claimed; 100 answers a mail that is gone.</summary>
		const int MAIL_READ = 1, MAIL_CLAIMED = 2, MAIL_GONE = 100, CLAIM_OK = 100;

		List<JsonData> mMails;

		/// <summary>This player's mails, read from data/mail.json on first use; reading and claiming change them.</summary>
		public List<JsonData> Mails
		{
			get
			{
				lock (mLock)
				{
					if (mMails == null)
					{
						mMails = new List<JsonData>();
						JsonData mails = StandIn.Data("mail")["mails"];
						for (int i = 0; i < mails.Count; i++) mMails.Add(mails[i]);
					}
					return mMails;
				}
			}
		}

		JsonData FindMail(int index)
		{
			lock (mLock) return Mails.Find(m => (int)m["index"] == index);
		}

		/// <summary>The list of mails: index, time, type and state of each.</summary>
		void OnOpenMail(JsonData args)
		{
			JsonData list = new JsonData();
			list.SetJsonType(JsonType.Array);
			lock (mLock)
			{
				foreach (JsonData m in Mails)
				{
					JsonData e = new JsonData();
					e["index"] = (int)m["index"];
					e["mailtime"] = (int)m["mailtime"];
					e["content_type"] = (int)m["content_type"];
					e["istate"] = (int)m["istate"];
					list.Add(e);
				}
			}
			Send(MailMsgType.ACH_ENVELOP, Typed("list<dict<string,int>>", list));
		}

		void OnGetMailTitle(JsonData args)
		{
			int index = (int)args[0];
			JsonData m = FindMail(index);
			JsonData reply = new JsonData();
			reply["index"] = index;
			reply["istate"] = m == null ? MAIL_GONE : (int)m["istate"];
			if (m != null) reply["strTitle"] = (string)m["strTitle"];
			Send(MailMsgType.EMAIL_TITLELIST, reply);
		}

		/// <summary>Opens a mail: an unread one becomes read.</summary>
		void OnGetMailData(JsonData args)
		{
			int index = (int)args[0];
			JsonData m = FindMail(index);
			JsonData reply = new JsonData();
			reply["index"] = index;
			if (m == null)
			{
				reply["istate"] = MAIL_GONE;
				Send(MailMsgType.EMAIL_LOAD, reply);
				return;
			}
			if ((int)m["istate"] == 0) m["istate"] = MAIL_READ;
			reply["istate"] = (int)m["istate"];
			reply["strContent"] = (string)m["strContent"];
			reply["recivetime"] = (int)m["recivetime"];
			reply["items"] = Typed("list<dict<string,int>>", m["items"]);
			Send(MailMsgType.EMAIL_LOAD, reply);
		}

		/// <summary>Claims a reward mail's attachments once; any other claim is refused (openstate 0).</summary>
		void OnGetMailItem(JsonData args)
		{
			int index = (int)args[0];
			JsonData m = FindMail(index);
			JsonData reply = new JsonData();
			reply["index"] = index;
			reply["openstate"] = 0;
			reply["mailnewstate"] = m == null ? MAIL_GONE : (int)m["istate"];
			if (m != null && (int)m["content_type"] == 1 && (int)m["istate"] < MAIL_CLAIMED)
			{
				m["istate"] = MAIL_CLAIMED;
				reply["openstate"] = CLAIM_OK;
				reply["mailnewstate"] = MAIL_CLAIMED;
			}
			Send(MailMsgType.EMAIL_SUC, Typed("dict<string,int>", reply));
		}

		/// <summary>The description of an item type (name and icon) goes into the client's item table.</summary>
		void OnGetItemDesp(JsonData args)
		{
			string id = args[0].ToString();
			JsonData items = StandIn.Data("mail")["items"];
			if (!items.ContainsKey(id)) return;
			JsonData desp = new JsonData();
			desp[id] = items[id];
			Set("mItemDesp2", desp);
		}
	}
}
