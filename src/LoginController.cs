using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using UnityEngine;
using InterMsg;

/// <summary>
/// Drives the log-on to the game server: connects the client with the account the SDK gave,
/// lists the characters, starts the game with the chosen one, and watches that the server
/// answers. It also owns the login screen's static background and bulletin, and switches the
/// game's own screen (GameCon, LittleMap) on once the game is entered.
/// </summary>
public class LoginController : MonoBehaviour
{
	/// <summary>Seconds without a connection, while logging on, before the no-network tip shows.</summary>
	public const float CHECK_NET_TIME = 10f;
	/// <summary>Seconds between two tries to connect while there is no connection.</summary>
	public const float RETRY_TIME = 2f;

	public UILabel tipsText;
	/// <summary>The log-on error window (its text is tipsText).</summary>
	public GameObject mAuthenTips;
	/// <summary>The "server is full" window.</summary>
	public GameObject mServerFullTips;
	/// <summary>The bulletin window; its first label shows the bulletin.</summary>
	public GameObject BullentinPanel;
	/// <summary>The game's own screen, shown while in the game.</summary>
	public GameObject GameCon;
	public GameObject LittleMap;
	/// <summary>The static background of the login screens.</summary>
	public GameObject mBg;

	/// <summary>True from a connection attempt until the server answered (CONNECT) or a tip took over; the net check runs meanwhile.</summary>
	public bool mCheckNet;
	/// <summary>True while the UI camera grows to the game's UI size after entering the game.</summary>
	public static bool startChange;
	/// <summary>The entries of the bulletin.</summary>
	public List<string> mBullentinDataList = new List<string>();

	/// <summary>Id of the character chosen on the select screen; 0 takes the first one.</summary>
	public uint mSelectedCharID;
	/// <summary>Name of a character just created, chosen once the list comes back.</summary>
	public string mSelectedCharName = string.Empty;

	private string mAccount = string.Empty;
	private string mUid = string.Empty;
	private string mSessionId = string.Empty;
	private string mPid = string.Empty;
	private float mCheckTime;
	private float mRetryTime;
	private bool mShownGame;

	/// <summary>Keeps the account data the SDK's sign-in gave for the next log-on.</summary>
	public void SetSDKData(string account, string uid, string sessionId, string pid)
	{
		mAccount = account ?? string.Empty;
		mUid = uid ?? string.Empty;
		mSessionId = sessionId ?? string.Empty;
		mPid = pid ?? string.Empty;
	}

	/// <summary>
	/// Connects to the game server and logs on. The reply (LOGON) goes to the UI. Until the
	/// server has answered, the net check runs: without a connection it tries again every
	/// RETRY_TIME seconds, and at log-on (not while a dropped game reconnects, whose tips keep
	/// their own time) the no-network tip opens after CHECK_NET_TIME seconds.
	/// </summary>
	public void Connect()
	{
		mCheckNet = true;
		mCheckTime = 0f;
		mRetryTime = 0f;
		Open();
	}

	void Open()
	{
		if (Global.mInterClient.Connect())
		{
			string account = mAccount.Length > 0 ? mAccount : mUid;
			Global.mInterClient.Logon(account, mSessionId, SDKApi.getVersion());
		}
	}

	/// <summary>Asks for the account's characters; the reply ends with CONNECT.</summary>
	public void ListCharacter()
	{
		Global.mInterClient.ListCharacter();
	}

	/// <summary>Enters the game with the chosen character, or the first one.</summary>
	public void StartGame()
	{
		InterGhost chosen = null;
		lock (Global.mInterClient.mCharList)
		{
			foreach (InterGhost g in Global.mInterClient.mCharList)
			{
				if (chosen == null || g.mID == mSelectedCharID || (mSelectedCharName.Length > 0 && g.mName == mSelectedCharName))
				{
					chosen = g;
				}
			}
		}
		if (chosen == null)
		{
			Debug.Log("LoginController: no character to start");
			return;
		}
		mSelectedCharID = chosen.mID;
		mSelectedCharName = string.Empty;
		Global.mInterClient.StartGame(chosen.mID);
	}

	/// <summary>Connects again after the session was torn down, to enter the game anew.</summary>
	public void EnterGame()
	{
		Connect();
	}

	public void ShowStaticBG()
	{
		if (mBg != null)
		{
			mBg.SetActive(true);
		}
	}

	/// <summary>
	/// Fetches the bulletin (data/xml/Bullentin.xml of the resource service, one item element
	/// each) into mBullentinDataList; with show, the bulletin window opens with it.
	/// </summary>
	public void GetBullentin(bool show)
	{
		StartCoroutine(LoadBullentin(show));
	}

	IEnumerator LoadBullentin(bool show)
	{
		WWW www = new WWW(Global.serverRes + "data/xml/Bullentin.xml");
		yield return www;
		if (www.error != null)
		{
			Debug.Log("LoginController: bulletin: " + www.error);
			yield break;
		}
		mBullentinDataList.Clear();
		try
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(www.text.TrimStart('\ufeff'));
			foreach (XmlNode node in doc.DocumentElement.ChildNodes)
			{
				if (node.Name == "item")
				{
					mBullentinDataList.Add(node.InnerText);
				}
			}
		}
		catch (XmlException e)
		{
			Debug.Log("LoginController: bulletin: " + e.Message);
			yield break;
		}
		if (show && BullentinPanel != null && mBullentinDataList.Count > 0)
		{
			UILabel label = BullentinPanel.GetComponentInChildren<UILabel>(true);
			if (label != null)
			{
				StringBuilder text = new StringBuilder();
				foreach (string entry in mBullentinDataList)
				{
					if (text.Length > 0)
					{
						text.Append("\n");
					}
					text.Append(entry);
				}
				label.text = text.ToString();
			}
			BullentinPanel.SetActive(true);
		}
	}

	/// <summary>The bulletin window's close button.</summary>
	void CloseBullentin()
	{
		if (BullentinPanel != null)
		{
			BullentinPanel.SetActive(false);
		}
	}

	void Update()
	{
		// The game's screen comes up once the client has entered the game.
		if (Global.mInterClient.mInGame)
		{
			if (!mShownGame)
			{
				mShownGame = true;
				mCheckNet = false;
				if (GameCon != null)
				{
					GameCon.SetActive(true);
				}
				if (LittleMap != null)
				{
					LittleMap.SetActive(true);
					// The minimap HUD starts afresh: badges and countdowns cleared, battery read again.
					LittleMap.GetComponent<global::LittleMap>().Init();
				}
				if (mBg != null)
				{
					mBg.SetActive(false);
				}
				if (BullentinPanel != null)
				{
					BullentinPanel.SetActive(false);
				}
				startChange = DisplayMap.ChangeCameraSize;
			}
		}
		else
		{
			mShownGame = false;
		}

		// The UI camera grows to the player's UI size.
		if (startChange)
		{
			Camera ui = UICamera.mainCamera;
			if (ui == null)
			{
				startChange = false;
			}
			else
			{
				float target = DisplayMap.UICameraSize;
				float size = ui.orthographicSize;
				if (Mathf.Abs(target - size) <= Time.deltaTime)
				{
					ui.orthographicSize = target;
					startChange = false;
				}
				else
				{
					ui.orthographicSize = size + (target > size ? Time.deltaTime : -Time.deltaTime);
				}
			}
		}

		// No connection to the server: it is tried again, and after a while at log-on the
		// no-network tip takes over.
		if (mCheckNet && !Global.mInterClient.Connected)
		{
			mCheckTime += Time.deltaTime;
			mRetryTime += Time.deltaTime;
			if (mRetryTime >= RETRY_TIME)
			{
				mRetryTime = 0f;
				Open();
			}
			if (mCheckTime >= CHECK_NET_TIME && DisplayMap.mConnectState == 0)
			{
				mCheckNet = false;
				InterSource.Msgparam tips = new InterSource.Msgparam();
				tips.msgType = UIMsgType.SHOWNONETWORKTIPS;
				if (Global.mUIReceive != null)
				{
					Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(tips);
				}
			}
		}
		else
		{
			mCheckTime = 0f;
			mRetryTime = 0f;
		}
	}
}
