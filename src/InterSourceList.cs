namespace InterSource
{
	/// <summary>
	/// The codes that pass between the network client and the UI: the message types the client
	/// puts on UIMsgReceive's queue and the result codes they carry.
	/// </summary>
	public class InterSourceList
	{
		/// <summary>Result of a log-on request (the payload of uitouimsgtype.LOGON).</summary>
		public enum LoginMessage
		{
			LOGIN_SUCESS = 0,
			LOGIN_ILLEGAL_VERSION = 1,
			LOGIN_OSNAME_ERROR = 2,
			LOGIN_IMEI_ERROR = 3,
			LOGIN_DATA_ERROR = 4,
			LOGIN_VER_ERROR = 5,
			SERVER_FULL = 6,
		}

		/// <summary>Result of entering the game (the payload of uitouimsgtype.ENTER).</summary>
		public enum EnterGame
		{
			ENTER_SUCESS = 0,
			CONNECT_AGAIN = 1,
		}

		/// <summary>Result of deleting a character (the payload of uitouimsgtype.DELETE_CHAR).</summary>
		public enum DeleteMessage
		{
			DELETE_SUCESS = 0,
		}

		/// <summary>Result of an operation such as creating a character ("result" of CREATE_CHAR).</summary>
		public enum OperatorResultMsg
		{
			SUCESS = 0,
		}

		/// <summary>
		/// State part of an activity flag. A running activity is kept with state 0, the same
		/// value the daily-activity count stores for window 147.
		/// </summary>
		public enum ACTIVITYDONE
		{
			ACTIVITYSTART = 0,
		}

		/// <summary>
		/// Message types on UIMsgReceive's queue. SHOW_SELECTCHAR, SHOW_CREATECHAR and HDTS are
		/// handed straight to uiToui and so carry the UIMsgType codes of those screens.
		/// </summary>
		public enum uitouimsgtype
		{
			SHOW_SELECTCHAR = 0x1402,				// UIMsgType.SELECTCHARACTERPANEL
			SHOW_CREATECHAR = 0x1404,				// UIMsgType.CREATECHARACTERPANEL
			HDTS = 0x1313,							// UIMsgType.ADDHDTSTIPS

			// connection and log-on
			EVENT_CONNECT = 0x5001,
			DESTORY_CONNECT = 0x5002,
			CONNECT = 0x5003,
			LOGON = 0x5004,
			DELETE_CHAR = 0x5005,
			CREATE_CHAR = 0x5006,
			SESSION_CLOSED = 0x5007,
			ENTER = 0x5008,
			CHINA_LIMIT = 0x5009,

			// ranking, VIP, friends and team
			SHOW_RANKING_PANELl = 0x5101,
			OPEN_RANKING_PANEL = 0x5102,
			VIP_TIME = 0x5103,
			VIP_DRAW = 0x5104,
			VIP_LEVEL = 0x5105,
			VIP_REWARD = 0x5106,
			OPEN_FRIENDS_PANEL = 0x5107,
			USER_TEAM_INFO = 0x5108,
			USER_TEAM_STA = 0x5109,
			OPEN_TEAMREQ_PANEL = 0x510A,
			OPEN_TEAMINVITE_PANEL = 0x510B,

			// guild and shops
			INIT_GUILD_LIST = 0x5201,
			PETITIONED_LIST = 0x5202,
			INIT_GUILD = 0x5203,
			UPDATE_GUILDLIST = 0x5204,
			INIT_GUILD_MEMBER = 0x5205,
			INIT_NPCSHOP = 0x5206,
			INIT_GUILDSHOP = 0x5207,
			REFRESH_GUILDSHOP = 0x5208,
			INIT_NPC_SHOP = 0x5209,
			INIT_OBJ_GOODS = 0x520A,

			// chat and notices
			INIT_MESSAGE_NOTICE = 0x5301,
			INIT_MESSAGE_WORLD = 0x5302,
			INIT_MESSAGE_GUILD = 0x5303,
			INIT_MESSAGE_PRIVATE = 0x5304,
			INIT_MESSAGE_QUHZ = 0x5305,
			INIT_MESSAGE_FAMILY = 0x5306,
			INIT_MESSAGE_STATE = 0x5307,
			INIT_MESSAGE_CHAT = 0x5308,
			ALERT_AND_SCROLL_MSG = 0x5309,
			ALERT_MSG = 0x530A,
			SCROLL_MSG = 0x530B,
			OPEN_INETRNET_URL = 0x530C,
			BLATANT_MSG = 0x530D,
			WHISPER_REGET = 0x530E,

			// character state
			INIT_ADD_LEVELEXP = 0x5401,
			ACTIVE_SKILL = 0x5402,
			INIT_ADD_MONEY = 0x5403,
			ATTRIBUTE_INTENSIFY = 0x5404,
			ATTRIBUTE_ACCESSORIES = 0x5405,
			INIT_EQUIP = 0x5406,
			INIT_SELF_STATUS = 0x5407,
			INIT_ADDBACK = 0x5408,
			SLOT_ADD = 0x5409,
			INIT_ZB_XILIAN = 0x540A,
			INIT_PLAYER_DIE = 0x540B,
			INIT_PLAYER_RELIVE = 0x540C,
			NAME_ADD = 0x540D,
			MOUNT = 0x540E,
			ZHUANSHENG_SUCCESS = 0x540F,
			SKILL_TIME = 0x5410,
			ACH_DEPOT = 0x5411,

			// activities and tasks
			INIT_ACTIVITY_MESSAGE = 0x5501,
			INIT_ACTIVITY_FLAG_MESSAGE = 0x5502,
			INIT_ACTIVITY_NUM_MESSAGE = 0x5503,
			INIT_ACTIVITY_COUNT_MESSAGE = 0x5504,
			INIT_ACTIVITY_COUNT_TIMT_MESSAGE = 0x5505,
			INIT_CHECK_ACTIVITY_TIME = 0x5506,
			INIT_ACTIVITY_INFO = 0x5507,
			INIT_ACTIVITY_CAN_ENTER = 0x5508,
			INIT_ACTIVITY_START_END = 0x5509,
			INSERT_TASK = 0x550A,
			INIT_COPYTIME = 0x550B,
			INIT_BLACKBOARDMSG = 0x550C,
			INIT_GOTOMAPID = 0x550D,
			TREASURE_FIND = 0x550E,
			UI_OPEN_GUIPANEL = 0x550F,
			UI_ACTIVITY_LEVELCHANGE = 0x5510,
			NEWFUNCTION = 0x5511,
			SEVENDAYS = 0x5512,
			GOLDKEY_SHUACHU = 0x5513,

			// trade, NPC talk and other players
			TRADE_INVITE = 0x5601,
			INIT_TRADE = 0x5602,
			INIT_ANOTHER_PLAYER_EQUIP = 0x5603,
			INIT_NPC_TALK_STR = 0x5604,
			INIT_ALERT_MSG = 0x5605,
			INIT_NPC_TALK_BEGIN = 0x5606,

			// mail
			ACH_ENVELOP = 0x5701,
			EMAIL_TITLELIST = 0x5702,
			EMAIL_LOAD = 0x5703,
			EMAIL_ADD = 0x5704,
			EMAIL_DELETE = 0x5705,
			EMAIL_SUC = 0x5706,
		}

		/// <summary>
		/// Messages the queue handler passes on to uiToui. BUTTON_TIPS carries the same
		/// {name: bool} badge table as UIMsgType.SETLEFTACTIVITYLIST (5); CLEAR_MAP has no screen
		/// of its own, the scene itself being cleared by the game side.
		/// </summary>
		public enum unetouitype
		{
			BUTTON_TIPS = 5,
			CLEAR_MAP = 7,
		}
	}
}
