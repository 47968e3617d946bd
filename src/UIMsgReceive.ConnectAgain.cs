/*
 * Tears down in-game client state: CleanConnectAgainData sends UI messages through uiToui, resets
 * static flags on DisplayMap, closes or destroys open panels and nulls their fields along with
 * their open flags, clears the job queue under a lock, then hands control back to the login
 * controller and frees unused assets. IsBackToLogin chooses between the back-to-login path and the
 * reconnect path. Smaller helpers set panel depth and render queue, show the loading bar, close
 * tip panels, report the role to an SDK with a timed retry, request mount descriptions and strip
 * digits from strings. UIMsgType holds the integer ids carried in Msgparam.msgType, and config
 * holds static paths and connection settings.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using InterMsg;
using UnityEngine;
using LitJson;

public partial class UIMsgReceive : MonoBehaviour {

	private delegate void AddJob(AssetInfo info);
	private delegate void ClearJob(TaskType taskType);
	
	private delegate void ClearDataEventHandler();
	
	/// <summary>
	/// Runs the whole reset in one pass. Steps with no null guard (itemTipPanel, littleMap,
	/// _ChatMessage, OplayerS, _LoginController, _gameMsgReceive, mTaskTips, LeftTaskPanel) need
	/// those references assigned. A null one throws partway through and leaves the rest of the
	/// reset undone.
	/// </summary>
	private void CleanConnectAgainData()
	{
		ClearEventTrigger();
		
		// One Msgparam is reused for every uiToui call below, and only msgType changes between
		// sends, so any other field set on it carries over to later messages.
		InterSource.Msgparam msg = new InterSource.Msgparam ();
		msg.msgType = UIMsgType.BGPANEL;
		uiToui(msg);
		
		msg.msgType = UIMsgType.SHOWCONNECTAGAINTIPS;
		uiToui(msg);
			
		if(DisplayMap.mTarget != null)
			DisplayMap.mTarget.StopMove();
		
		////	切图的标志位关掉
		DisplayMap.ChangeMapLoading = false;
		// Static flags on DisplayMap outlive the destroyed scene objects, so they are reset by
		// hand here and again near the end of the method.
		DisplayMap.mIsCrossAuto = false;
		DisplayMap.mUpdatePos = false;
		DisplayMap.mIsOutHookPoint = false;
		
		_DisplayGround.isingame = false;
		
		// Cleared while holding the queue's own monitor, so code that locks the same object never
		// sees a half-cleared queue.
		lock(queue)
		{
			queue.Clear();
		}
									
		
		// Each panel is closed and its field set to null so later null checks treat it as gone.
		// The panels below follow the same pattern and also reset their matching open flag to
		// false.
		if (selectCharacterPanel != null) {
			ClosePanel (SELECTCHAR,true);
			selectCharacterPanel = null;
		}
		if (createCharacterPanel != null) {
			ClosePanel (CREATECHAR,true);
			createCharacterPanel = null;
		}
		Global.mInterClient.DestroyTheEnd();
		
		if(newPlayerTipsPanel != null)
		{
			msg.msgType = UIMsgType.QUITNEWPLAYERTIPS;
			uiToui(msg);
		}

        // DestroyTheEnd(true) runs on the target's component before its GameObject is destroyed.
        // Unity's Destroy takes effect after the current frame's update, so mTarget still refers
        // to the object for the rest of this method.
        if (DisplayMap.mTarget!=null) {
            DisplayMap.mTarget.DestroyTheEnd(true);
            Destroy(DisplayMap.mTarget.gameObject);
        }

        if (fuliPanel != null)
        {
            Destroy(fuliPanel);
            fuliPanel = null;
            fuliFlag = false;
        }

        if (fbcounttimePanel != null) {
            // Assumes the panel carries an FBCOUNTTIME component. Its time anchor is a separate
            // object and has to be destroyed on its own.
            FBCOUNTTIME fb = fbcounttimePanel.GetComponent<FBCOUNTTIME>();
            if (fb.TimeAnchor != null)
            {
                Destroy(fb.TimeAnchor);
            }
            Destroy(fbcounttimePanel);
			fbcounttimePanel = null;
			fbcountopenFlag = false;
		}
		if (pkcounttimePanel != null) {
			Destroy(pkcounttimePanel);
			pkcounttimePanel = null;
			pkcountopenFlag = false;
		}
		if (zyzPanel != null)
        {
			Destroy (zyzPanel);
			zyzPanel = null;
			zyzopenFlag = false;
		}

        ShowLeftTaskPanel(true);
        

        if (teaminvitePanel != null)
        {
			Destroy(teaminvitePanel);
			teaminvitePanel = null;
			TeamInviteopenFlag = false;
		}
		if (teamreqPanel != null) {
			Destroy(teamreqPanel);
			teamreqPanel = null;
			TeamReqopenFlag = false;
		}

        _xmlDataParse.TaskButtonClick();
		
        AutoHGHYTask = false;

        // ClosePanel runs for each stored state before TipsNum is cleared. If ClosePanel added to
        // or removed from TipsNum during this loop, the enumeration would throw
        // InvalidOperationException.
        foreach (int tipsState in TipsNum)
        {
			ClosePanel(tipsState,true);
		}
		// Counters and timers go back to their start values, and RCHDCount and OldRCHDCount both
		// become 0 through the chained assignment.
		Liveaddpoint = 0f;
		mServerNowTime=0;
		RCHDCount = OldRCHDCount = 0;
		TipsNum.Clear();
		RecPKHDTS = true;
		
		// Uses the default Type 0, so this panel gets depth 5 and an automatic render queue.
		SetDepth(JiaZai,5);		
		if (smelterTipsPanel != null) {
			Destroy(smelterTipsPanel);
			smelterTipsPanel = null;
			if(_smelterTipsSound!=null){
				_smelterTipsSound.GetComponent<AudioSource>().Stop();
			}
		}		
		
		if(itemTipPanel.gameObject.activeSelf)
			itemTipPanel.gameObject.SetActive(false);
		
		if(!littleMap.ShowRightTop)
		{
			littleMap.PickUpMapPanel();
		}
	
		littleMap.CancelTips();
		this._ChatMessage.ItemList.Clear();
		ChatMessage.isChangItem = false;
		this.OplayerS.CloseAllPanel();
		DisplayMap.mAutoFightState = 0;
		DisplayMap.CleanData(false);
		DisplayMap.DestroyTheEnd(false);
		this._LoginController.GameCon.SetActive(false);
		this._gameMsgReceive.Buff.transform.parent = _GamePanelController.transform.parent;
		this._gameMsgReceive.Buff.RemoveAllBuffItem();
		this._LoginController.LittleMap.SetActive(false);
		_gameMsgReceive.CleanPlayerItem();
		_xmlDataParse.CleanData();
		XmlDataParse.mIsFirstOpenTask = true;
		
		DestroyGuildTipsPanel ();
		
		PanelOut(false);

		if (mTaskTips.activeSelf)
			mTaskTips.SetActive(false);
		
		CloseTips();
		
		// EnterGame is called only after the panels and map data are cleared, and the shortcut bar
		// message goes out after it.
		_LoginController.EnterGame();
		
		msg.msgType = UIMsgType.SHORTCUTBAR;
		uiToui(msg);
			
		// Initialization, auto-flight, task and last-target statics are put back to their defaults
		// so the next session does not inherit them.
		DisplayMap.initflag = false;
		
		DisplayMap.mFlyToFight = false;
		DisplayMap.mOneSkill = 0;
		
		DisplayMap.mIsDoTask = false;
		
		DisplayMap.mLastFindTargetID = 0;
		DisplayMap.mLastFindTargetName = string.Empty;
		
		DisplayMap.mTmzcState = string.Empty;
		
		// Runs last, after every Destroy call, so assets referenced only by the destroyed objects
		// can be freed. UnloadUnusedAssets starts an asynchronous operation that this method does
		// not wait for.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
	}

	/// <summary>
	/// The flag works against its name: false leads to BackToLogin(true), and true leads to
	/// GoConnectAgain.
	/// </summary>
	public void IsBackToLogin(bool is_backtologin){

		if (is_backtologin == false) {
						BackToLogin (true);
				} else {	
			GoConnectAgain();
				}
	}
	/// <summary>
	/// State codes kept as int constants. BgState starts at 1, while BackStateFromGame adds 0 for
	/// none and 3 for reconnect.
	/// </summary>
	public class BgState
	{
		public const int STATE_LOGIN = 1;
		public const int STATE_SELECTCHAR = 2;
		public const int STATE_NONETWORKTIPS = 3;	//没有网络提示
	}
	public class BackStateFromGame
	{
		public const int BACK_STATE_NONE = 0;
		public const int BACK_STATE_LOGIN = 1;
		public const int BACK_STATE_SELECTCHAR= 2;
		public const int BACK_STATE_CONNECTAGAIN = 3;
	}

	/// <summary>
	/// Does nothing when loadController is null. Otherwise SetDepth with Type 1 fixes the render
	/// queue start at DefaultRQ + Depth (Depth 3 gives DefaultRQ + 3), and then the load process
	/// starts with Type.
	/// </summary>
	public void ShowLoadingBar(int Type = 0, int Depth = 0)
	{
		if(loadController != null)
		{
            SetDepth(loadController.gameObject, Depth, 1);
			loadController.StartLoadProcess(Type);
		}
	}
	
	/// <summary>
	/// Closes each tip panel that is still set and nulls its field. ClosePanel gets false here,
	/// whereas the reset path above passes true.
	/// </summary>
	void CloseTips()
	{
		if(RCHDtips != null)
		{
			ClosePanel(RCHDTIPS,false);
			RCHDtips = null;
			RCHDtipsFlag = false;
		}
		
		if(getSpiritTipsPanel != null)
		{
			ClosePanel(GETSPIRITTIPS,false);
			getSpiritTipsPanel = null;
		}
		
		if(spiritTipsPanel != null)
		{
			ClosePanel(SPIRITTIPS,false);
			spiritTipsPanel = null;
		}
	}
	
	
	/// <summary>
	/// Coroutine that waits one second of scaled time, then shows param as the auth tip text. param
	/// must be a string or null, because the cast throws for other types. A null or empty string
	/// leaves the tip hidden.
	/// </summary>
	private IEnumerator SessionClosed(System.Object param)
	{
		yield return new WaitForSeconds(1.0f);
		
		string errString = (string)param;
		
		if(!string.IsNullOrEmpty(errString))		
		{
			_LoginController.tipsText.text = errString;
			_LoginController.mAuthenTips.SetActive(true);
		}
	}
	
	/// <summary>
	/// Drops windowsId from both dictionaries, either of which may be null, then refreshes the
	/// little map's activity state. An unknown id just skips the removals.
	/// </summary>
	public void ActivityNumHangder(int windowsId)
	{		
		if(mDisposeFlag != null && mDisposeFlag.ContainsKey(windowsId))
		{
			mDisposeFlag.Remove(windowsId);
		}
        if (mActivityNum != null && mActivityNum.ContainsKey(windowsId))
        {
			mActivityNum.Remove(windowsId);
		}
		
		littleMap.SetActivityParam();
	}
	
	/// <summary>
	/// Polls until the main character's name is known. While the name equals string.Empty, the
	/// method reschedules itself by name after 0.5 s through Invoke, so renaming the method breaks
	/// the retry. Once the name is set, it builds a five-field JSON object and passes it, with the
	/// area and role data, to the SDK calls.
	/// </summary>
	void setnotify()
	{	
		String m_areaName = string.Empty;
		string serverid =string.Empty;
		m_areaName = DisplayMap.mServerName;
		serverid = DisplayMap.mServerId;
		string m_roleId = m_Recieve.uid;
		string m_roleName = Global.mInterClient.mMainCharacter.mName;
		string m_roleLevel = Global.mInterClient.mMainCharacter.mLevel.ToString();
		Debug.Log("getSDKData -- > m_areaName = "+m_areaName+"--m_roleId = "+m_roleId+"---m_roleName = "+m_roleName+"--m_areaid = "+serverid+"-- m_roleLevel = "+m_roleLevel);
		if(m_roleName == string.Empty)
		{
			Invoke("setnotify",0.5f);
		}
		else
		{
			JsonData notify = new JsonData();
			notify["roleId"] = m_roleId;
			notify["roleName"] = m_roleName;
			notify["roleLevel"] = m_roleLevel;
			notify["zoneId"] = serverid;
			notify["zoneName"] = m_areaName;
			UCGameSdk.notifyZone(m_areaName, m_roleId, m_roleName);
			UCGameSdk.submitExtendData("loginGameRole", notify.ToJson());
		}
	}
	
	/// <summary>
	/// Sends 18 requests, 6 passes of 3 each. For job 100, pass i = 2 gives baseId 10101001 +
	/// 20000000 = 30101001, and the inner loop then asks for 30101001, 30102001 and 30103001.
	/// </summary>
	public void GetMountData()
	{
		int baseId = 0;
		// If mJob is not 100, 101 or 102, baseId keeps its value from the previous pass (0 on the
		// first), so requests still go out from that base.
		for (int i = 0; i < 6; ++i) {
			switch (Global.mInterClient.mMainCharacter.mJob) {
			case 100:
				baseId = 10101001;
				break;
			case 101:
				baseId = 10201001;
				break;
			case 102:
				baseId = 10301001;
				break;
			}
			baseId = baseId + 10000000 * i;
			for (int j = 0; j < 3; ++j) {
				Global.mInterClient.GetMountDesp (baseId + 1000 * j);
			}
		}
	}
	
	/// <summary>
	/// mPanel must not be null. Type 1 fixes the starting render queue at DefaultRQ + mDepth, and
	/// any other Type returns the panel to the automatic render queue.
	/// </summary>
	public void SetDepth(GameObject mPanel,int mDepth,int Type = 0)
	{
		UIPanel UIP = mPanel.GetComponent<UIPanel>();
		if(UIP != null)
		{
            UIP.depth = mDepth;
            if (Type == 1)
            {
                UIP.renderQueue = UIPanel.RenderQueue.StartAt;
                UIP.startingRenderQueue = DefaultRQ + mDepth;
            }
            else
            {
                UIP.renderQueue = UIPanel.RenderQueue.Automatic;
            }
			// Applies only to these popup panels. When a guild tip other than LeaveFB is open,
			// depth is forced to 8 and the render queue set back to Automatic, overriding the
			// values just set. Otherwise the sorting layer is switched if the attribute, mount,
			// wing or property panel is open.
			if(mPanel == teaminvitePanel || mPanel == teamreqPanel || mPanel == vipalertPanel || mPanel == changItemTipsPanel || mPanel == activateTipsPanel || mPanel == taskTipsPanel || mPanel == FCM) {
				if (guildTipsPanel != null) {
					GuildTips tips = guildTipsPanel.GetComponent<GuildTips>();
					if (tips.mType != GuildTips.GuildType.LeaveFB) {
						UIP.depth = 8;
						UIP.renderQueue = UIPanel.RenderQueue.Automatic;
					} else {
						if(attributePanel != null || MountPanel != null || wingPanel != null || PlayerPropertyPanel != null)
							UIP.sortingLayerName = "Layer 2";
					}
				} else {
					if(attributePanel != null || MountPanel != null || wingPanel != null || PlayerPropertyPanel != null)
						UIP.sortingLayerName = "Layer 2";
				}
			}
		}
	}

    /// <summary>
    /// Toggles both the left task panel and a sibling found by name under the same parent.
    /// FindChild returns null when that child is missing, and the .gameObject access then throws.
    /// </summary>
    private void ShowLeftTaskPanel(bool show)
    {
        LeftTaskPanel.SetActive(show);
        LeftTaskPanel.transform.parent.FindChild("2_ShouFang").gameObject.SetActive(show);
    }
    /// <summary>
    /// Strips every decimal digit, so "ab12c34" gives "abc".
    /// </summary>
    public string RemoveNumber(string key)
    {
        return Regex.Replace(key, @"\d", string.Empty);
    }

    /// <summary>
    /// Keeps only digits. The pattern also matches empty runs, which remove nothing, so "ab12c34"
    /// gives "1234".
    /// </summary>
    public string RemoveNotNumber(string key)
    {
        return Regex.Replace(key, @"[^\d]*", string.Empty);
    }
    /// <summary>
    /// Cuts off trailing digits by finding the last non-digit character. For "ab12c34", nonDigits
    /// is "abc", the last 'c' in key sits at index 4, and the result is key.Substring(0, 5) =
    /// "ab12c". A key of only digits, or an empty key, gives an empty string.
    /// </summary>
    public string RemoveLastNum(string key)
    {
        string nonDigits = RemoveNumber(key);
        if (nonDigits == string.Empty)
            return string.Empty;
        else
        {
            string lastNonDigit = nonDigits.Substring(nonDigits.Length - 1);
            return key.Substring(0, key.LastIndexOf(lastNonDigit) + 1);
        }
    }
}

/// <summary>
/// Integer ids placed in Msgparam.msgType for uiToui. Most groups share a high byte, as the team
/// messages do in 0x0100 to 0x0105, and SHOW and QUIT ids usually sit next to each other.
/// </summary>
public class UIMsgType 
{
	public const int SHORTCUTBAR = 1;
	public const int HIDELIFTTOP = 2;
	public const int UNHIDELIFTTOP = 3;
	public const int CHANGELETFTOPBG = 4;
	public const int SETLEFTACTIVITYLIST = 5;				///   活动列表
	public const int SETLEFTACTIVITYLIST_Ac = 6;				///   活动列表预加载
	public const int SHOWTEAMPANEL = 0x0100;
	public const int QUITTEAMPANEL = 0x0101;
	public const int INVITEJOINTEAM = 0x0102;
	public const int REQJOINTEAM = 0x0103;
	public const int AGREEJOINTEAM = 0x0104;
	public const int REFUSEJOININ = 0x0105;
	
	public const int SHOWFRIENDSPANEL =0x0200;
	public const int QUITFRIENDSPANEL = 0x0201;
	public const int ADDFRIEND = 0x0202;
	
	public const int SHOWROLEPANEL = 0x0300;
	public const int QUITROLEPANEL = 0x0301;

    public const int ROLEPANEL_ICONLOAD = 0x0302;
	
	public const int SHOWEQUIPPANEL = 0x0400;
	public const int QUITEQUIPPANEL = 0x0401;
	
	public const int EQUIPPANEL_ICONLOAD = 0x0402;
	public const int EQUIPPANEL = 0x0403;
	public const int SELLREP = 0x0404;
	public const int CHATSHOWEQUIP = 0x0405;
	public const int SHOWBONUSITEM = 0x0406;		//显示活跃面板
	/// <summary>
	/// QUITBONUSITEM is 0x0413, which is not next to its SHOW id 0x0406.
	/// </summary>
	public const int QUITBONUSITEM = 0x0413;
	public const int CHATTINGEQUIP = 0x0407;
	public const int SHOWCHANGITEM = 0x0408;		//开起兑换预制件
	public const int ACTIVATESKILL = 0x0409;				//激活技能
	public const int MALLITEM = 0x0410;
	public const int BONUS_ICONLOAD = 0x0415;
	/// <summary>
	/// 0x424 is the same value as 0x0424, since a leading zero in a hex literal changes nothing.
	/// </summary>
	public const int BONUSITEM_ICONLOAD = 0x424;
	public const  int SEVENDAY_ICONLOAD=0x0416;
	public const int LEVELGIFT_ICONLOAD = 0x0417;
	public const int SHOUCHONG_ICONLOAD = 0x0418;
	public const int CHAOZHI_ICONLOAD = 0x0419;
	public const int CHONGZHI_ICONLOAD = 0x0420;
	public const int SIGNIN_ICONLOAD = 0x0421;
	public const int JYGIFT_ICONLOAD = 0x0422;
	public const int SIHUO_ICONLOAD = 0x0423;
	public const int AllSTONE_ICON = 0x0411;		//宝石
	public const int AllITEM_ICON = 0x0412;			//道具
	
	public const int SHOW_SKILL_PANEL = 0x500;
	public const int QUITSKILLPANEL = 0x501;
	
	public const int SKILLPANEL_ICONLOAD = 0x0502;
	public const int SKILLPANEL = 0x503;
	
	public const int SHOW_GUILD_PANEL = 0x0600;
	public const int QUITGUILDPANEL = 0x0601;
	
	public const int SHOWFURNACEPANEL = 0x0700;
	public const int QUITFURNACEPANEL = 0x0701;
	
	public const int SHOW_RANKING_PANEL = 0x800;
	public const int QUITRANKINGPANEL =0x801;
	
	public const int SHOWSUCCESSPANEL = 0x900;
	public const int QUITSUCCESSPANEL = 0x901;
	
	public const int SHOWSETPANEL = 0x0a00;
	public const int QUITSETPANEL = 0x0a01;
	
	public const int HIDEJOYSTICK = 0x0a02;
	
	public const int SHOWUISETPANEL = 0x0a03;
	public const int QUITUISETPANEL = 0x0a04;

	public const int SHOWEFFECTSETTINGPANEL = 0x0a05;
	public const int QUITEFFECTSETTINGPANEL = 0x0a06;

	public const int SHOWMUSICSETTINGPANEL = 0x0a07;
	public const int QUITMUSICSETTINGPANEL = 0x0a08;

    public const int SHOWMALLPANEL = 0x0b00;
    public const int QUITMALLPANEL = 0x0b01;
    /// <summary>
    /// Written in decimal: 2818 is 0x0B02, the id right after QUITMALLPANEL.
    /// </summary>
    public const int NPCSHOP_ICONLOAD = 2818;
	
	public const int SHOWCHATPANEL = 0xc00;
	public const int QUITCHATPANEL = 0xc01;
	public const int SHOWALERT = 0xc02;
	public const int SHOWITEMCHATPANEL = 0xc03;
	public const int SHOWPERSONALCHATPANEL = 0xc04;
	
	public const int LEFTJOYSTICK = 0x0d00;
	public const int RIGHTJOYSTICK = 0X0d01;
	public const int RIGHTROTARY_ICONLOAD = 0x0d02;
	public const int RIGHTROTARY_ADDEFFECT = 0x0d03;
    public const int RIGHTROTARY_SKILLCD = 0x0d04;
	public const int RIGHTROTARY_ADD = 0x0d05;
	public const int SHOW_SPIRIT_PANEL = 0x0e00;
	public const int QUITSPIRITPANEL = 0x0e01;
	public const int SPIRITPANEL_ICONLOAD = 0x0e02;
	public const int SPIRITTIPREFRESH = 0x0e03;
	
	public const int OPEN_OTHER_PANEL = 0x0f00;
	public const int PLAYER_TRANSACTION = 0x0f01;
	public const int PLAYER_PROPERTY = 0x0f02;
	public const int OPEN_OTHER_EQUIP = 0x0f03;
	public const int QUIT_OTHER_EQUIP = 0x0f04;
	public const int QUITTRADEPANEL = 0x0f05;
	
	public const int WINDOW_CLOSETOAST = 0x1001;
	public const int SHOWDZXYPANEL = 0x1002;
	public const int QUITDZXYPANEL = 0x1003;
	public const int SHOWTJFRPANEL = 0x1006;
	public const int QUITTJFRPANEL = 0x1007;
	public const int SHOWKFYLPANEL = 0x1008;
	public const int QUITKFYLPANEL = 0x1009;
	public const int SHOW_QWFW_PANEL = 0x1010;
	public const int QUITQWFWPANEL = 0x1011;
	public const int SHOWZJJNPANEL = 0x1012;
	public const int QUITZJJNPANEL = 0x1013;
	public const int SHOWQHLBPANEL = 0x1014;
	public const int QUITQHLBPANEL = 0x1015;
	public const int SHOW_ZZHY_PANEL = 0x1016;
	public const int QUITZZHYPANEL = 0x1017;
	public const int SHOW_ZGBQ_PANEL = 0x1018;
	public const int QUITZGBQPANEL = 0x1019;
	public const int SHOWRCHDPANEL = 0x1020;			/*--日常活动--*/
	public const int QUITRCHDPANEL = 0x1021;
	public const int SHOWSPRITETOWERPANEL = 0x1022;  	/*--英灵塔--*/
	public const int QUITSPRITETOWERPANEL = 0x1023;
	public const int SHOWNPCMAPPANEL = 0x1024;
	public const int QUITNPCMAPPANEL = 0x1025;
	public const int SHOWHOOKPANEL = 0x1026;
	public const int QUITHOOKPANEL = 0x1027;
    public const int SHOWGIFTPANEL = 0x1028;
    public const int QUITGIFTPANEL = 0x1029;
	public const int OPENACTIVITYBAR = 0x1034;
	public const int CLOSEACTIVITYBAR = 0x1035;
	public const int ACTIVITY_ICONLOAD = 0x1036;
	public const int WINDOW_CLOSENPCSHOP = 0x1037;
	public const int BLACKMAP= 0x1038;
	public const int OPENLITTLEMAP = 0x1039;
	public const int CLOSELITTLEMAP = 0x1040;
	public const int OPENBONUS = 0x1041;
	public const int CLOSEBONUS = 0x1042;
	public const int OPENBONUSDEPOT = 0x1043;
	public const int CLOSEBONUSDEPOT = 0X1044;
	public const int OPENACTIVITYPANEL = 0x1045;
	public const int QUITACTIVITYPANEL = 0x1046;
	public const int SHOWTESEWANFAPANEL = 0x1047;
	public const int QUITTESEWANFAPANEL = 0x1048;
	public const int SHOWBOSSPANEL = 0x1049;
	public const int QUITBOSSPANEL = 0x1050;
	public const int DEPOTPANEL = 0x1100;
	public const int SHOWSDEPOTPANEL = 0x1101;
	public const int QUITSDEPOTPANEL = 0x1102;
	public const int INTENSIFY_ICONLOAD = 0x0120;		/* -----强化图标加载-----*/
	public const int FBCOUNTSTOP = 0x1200;
	public const int PKCOUNTSTART = 0X1201;
	public const int PKCOUNTSTOP = 0x1202;
	/// <summary>
	/// 0x01203 is the same value as 0x1203.
	/// </summary>
	public const int NEWDIALOG_ICONLOAD=0x01203;
	
	public const int ADDACTIVATETIPS = 0x1300;			//添加技能激活提示
	public const int CLOSEACTIVATETIPS = 0x1301;
	
	public const int ADDACTIVITYTIPS = 0x1302;			//添加活动提示
	public const int CLOSEACTIVITYTIPS = 0x1303;
	
	public const int ADDCHANGITEMTIPS = 0x1304;			//添加兑换物品提示
	public const int CLOSECHANGITEMTIPS = 0x1305;
	
	public const int ADDEQUIPTIPS = 0x1306;				//添加装备提示
	public const int CLOSEEQUIPTIPS = 0x1307;
	
	public const int ADDTASKTIPS = 0x1308;				//添加任务提示
	public const int CLOSETASKTIPS = 0x1309;
	
	public const int ADDVIPALERTTIPS = 0x1310;			//vip购买提示
	public const int CLOSEVIPALERTTIPS = 0x1311;
	public const int CLOSEREBORNSUCCESSTIPS = 0x1312;	//关闭转生成功
	public const int ADDHDTSTIPS = 0X1313;				//hdtip
	public const int CLOSEHDTSTIPS = 0X1314;
	
	public const int LOGINPANEL = 0x1400;
	public const int QUITLOGINPANEL = 0x1401;
	
	public const int SELECTCHARACTERPANEL = 0x1402;
	public const int QUITSELECTCHARACTERPANEL = 0x1403;
	
	public const int CREATECHARACTERPANEL = 0x1404;
	public const int QUITCREATECHARACTERPANEL = 0x1405;
	
	public const int SELECTSERVERPANEL = 0x1410;
	public const int QUITSELECTSERVERPANEL = 0x1411;
	
	public const int LOADINGPANEL = 0x1412;
	public const int QUITLOADINGPANEL = 0x1413;

	public const int OPENMAPLOADING = 0x1414;
	public const int QUITMAPLOADING = 0x1415;

	public const int BGPANEL = 0x1416;
	public const int QUITBGPANEL = 0x1417;

	public const int AIFENGLOGIN = 0x1418;
	public const int CLOSEAIFENGLOGIN = 0x1419;

	public const int AIFENGCENTER = 0x1420;
	public const int CLOSEAFCENTER = 0x1421;

	public const int BACKLOGIN = 0x1600;
	public const int BACKSELECTCHAR = 0x1601;
	public const int ChANGEMAP = 0x1602;						///  切图的时候弹界面
	public const int GETUSEID = 0x1603;							//////  获取用户ID调用sdk
	
	public const int OPEN_VIP_PANEL = 0x1700;					//打开VIP面板
	public const int CLOSEVIPPANEL = 0x1701;					//关闭VIP面板
	public const int OPENCHONGZHIPANEL = 0x1702;				//打开充值面板
	public const int CLOSECHONGZHIPANEL = 0x1703;				//关闭充值面板
	
	public const int SHOWTASKPANEL = 0x1900;
	public const int QUITTASKPANEL = 0x1901;
	public const int UPDATETASKDATA = 0x1902;					//更新任务数据
	public const int UPDATETASKUI = 0x1903;						//更新任务界面

	public const int SHOWDIALOGPANEL = 0x1904;					//显示对话面板
	public const int QUITDIALOGPANEL = 0x1905;					//关闭对话面板
	public const int UPDATEDIALOGUI = 0x1906;					//更新对话界面

	public const int LIVENESS_ICONLOAD = 0x1908;				//加载活跃度图片
    public const int REWARD_ICONLOAD = 0x1909;                //加载奖励图片

    /// <summary>
    /// Has the same value as RECHARGEVCOIN (0x3000), so a switch on msgType cannot give the two
    /// their own case labels.
    /// </summary>
    public const int CHANGEUIDEPTH = 0x3000;          //改变界面深度

    public const int SHOWRELIVEPANEL = 0x1a00;					//死亡复活
    public const int QUITRELIVEPANEL = 0x1a01;					//关闭复活
	
	public const int SHOW_MEDAL_PANEL = 0x1b00;
	public const int QUITMEDALPANEL = 0x1b01;
	
	public const int MEDALPANEL_ICONLOAD = 0x1b02;
	
	public const int SHOWNONETWORKTIPS = 0x2000;
	public const int QUITNONETWORKTIPS = 0x2001;
	
	public const int SHOWCONNECTAGAINTIPS = 0x2002;
	public const int QUITCONNECTAGAINTIPS = 0x2003;
	public const int CONNECTAGAINTIPS = 0x2004;
	
	public const int SHOW_WING_PANEL = 0x2101;
	public const int QUITWINGPANEL = 0x2102;
	
	public const int WINGPANEL_ICONLOAD = 0x2103;
	public const int WINGPANEL = 0x2104;

	public const int RECHARGEVCOIN = 0x3000;

	public const int SHOWNEWPLAYERTIPS = 0x3100;
	public const int QUITNEWPLAYERTIPS = 0x3101;
	
	public const int SHOWRCHDTIPS = 0x3102;
	public const int QUITRCHDTIPS = 0x3103;
	
	public const int SHOWGAMEINST = 0x3104;
	public const int QUITGAMEINST = 0x3105;
	
	public const int SHOWRICHANGHDUI = 0x3200;
	public const int QUITRICHANGHDUI = 0x3201;
	public const int SHOWOTHERHDUI = 0x3202;
	public const int QUITOTHERHDUI = 0x3203;
	
	public const int SHOWSMELTERTIPS = 0x3300;
	public const int QUITSMELTERTIPS = 0x3301;
	
	public const int SHOWGETSPIRITTIPS = 0x3302;
	public const int QUITGETSPIRITTIPS = 0x3303;
	public const int SHOWSPIRITTIPS = 0x3304;
	public const int QUITSPIRITTIPS = 0x3305;
	
	public const int SHOWGUILDTIPS = 0x3306;
	public const int QUITGUILDTIPS = 0x3307;
	
	public const int CANERASHAKE = 0x3400;			//屏幕震动
	
	public const int SHOW_LIVENESS_PANEL = 0x3500;
	public const int QUITLIVENESSPANEL = 0x3501;

	public const int SHOW_7DAY_PANEL = 0x3502;
	public const int QUIT7DAYPANEL = 0x3503;
	
	public const int SHOW_EVERY_DAY_PANEL = 0x3504;		//每日签到
	public const int QUITEVERYDAYPANEL = 0x3505;

	public const int SHOW_FULI_PANEL = 0x3508;
	public const int QUITFULIPANEL = 0x3509;

	public const int SHOW_SHENQI_PANEL = 0x3510;
	public const int QUITSHENQIPANEL = 0x3511;
	//每日奖励
	public const int EVERYDAY_ICONLOAD = 0x3512;
	//首充
	public const int SHOWSHOUCHONGPANEL= 0x3513;
	public const int QUITSHOUCHONGPANEL = 0x3514;
	//超值
	public const int SHOW_CHAO_ZHI_PANEL = 0x3515;
	public const int QUITCHAOZHIPANEL = 0x3516;
	//VIP豪礼
	public const int SHOWSVIPPANEL = 0x3517;
	public const int QUITSVIPPANEL = 0x3518;
	// 基金
	public const int SHOW_JIJIN_PANEL = 0x3519;
	public const int QUITJIJINPANEL = 0x3520;
	//开服登陆礼
	public const int SHOWJYPANEL = 0x3521;
	public const int QUITJYPANEL = 0x3522;
	//四获礼
	public const int SHOWSIHUOPANEL = 0x3523;
	public const int QUITSIHUOPANEL = 0x3524;
	public const int SHOWTRANSFERPANEL = 0x3600;
	public const int QUITTRANSFERPANEL = 0x3601;
	
	public const int ITEMTIPPANEL_ICONLOAD = 0x3700;
	
	public const int SHOWFCM = 0x3701;
	public const int QUITFCM = 0x3702;
	
	public const int SHOWKAIFU = 0x3800;
	public const int QUITKAIFU = 0x3801;
	
	public const int SHOWEMAILPANEL = 0x3900;
	public const int QUITEMAILPANEL = 0x3901;
	
	public const int SHOWRECHARGEACTIVITY = 0x3A00;		//开服充值活动
	public const int QUITRECHARGEACTIVITY = 0x3A01;
	public const int RECHARGEACTIVITY_ICONLOAD = 0x3A02;
	
	public const int SHOW_OFFLINE = 0x3B00;
	public const int QUITOFFLINE = 0x3B01;
	
	public const int SHOW_MOUNT = 0x3c00;
	public const int QUITMOUNT = 0x3c01;
	
	public const int SHOW_CZJL = 0x3d00;
	public const int QUITCZJL = 0x3d01;
	public const int ZHUANSHENG_ICONLOAD = 0x3e00;		///  转生的 图片
	public const int ZHUANSHENG_CLOSE = 0x3e01;
	
	public const int SHOW_PORTABLE_SHOP = 0x3f00;
	public const int QUITPORTABLESHOP = 0x3f01;
	public const int PORTABLESHOP_SELL_ICONLOAD = 0x3f02;
	public const int PORTABLESHOP_BUY_ICONLOAD = 0x3f03;
	
	public const int TAB_TARGET = 0x4000;								/// 新手任务 Tab Result
	
	public const int SHOW_EIGHTDIAGRAMS_PANEL = 0x4100;					/// 八卦面板
	public const int QUIT_EIGHTDIAGRAMS_PANEL = 0x4101;
	public const int EIGHTDIAGRAMS_ICONLOAD = 0x4102;
	public const int EIGHTDIAGRAMS_ICONLOAD_NOCALLBACK = 0x4103;		//    八卦面板加载图片_无回调
	public const int EIGHTDIAGRAMS_NOTIFICATION = 0x4104;					//    小地图的八卦加图
	public const int EIGHTDIAGRAMS_PRELOAD_ICONLOAD = 0x4105;			//    八卦图标加载 预加载
	
	public const int SHOW_IMPERIALHEGEMONY_PANEL = 0x4200;				/// 皇朝霸业面板
	public const int QUIT_IMPERIALHEGEMONY_PANEL = 0x4201;
	public const int IMPERIALHEGEMONY_ICONLOAD 	 = 0x4202;
	
	public const int SHOW_NEWFUNCTION_SPECIAL = 0x4300;
	public const int NEWFUNCTION_SPECIAL_ICONLOAD = 0x4301;
	
	public const int FUNPRETIP_INITIALIZE = 0x4400;
	public const int FUNPRETIP_ICONLOAD = 0x4401;
	public const int FUNPRETIP_LOADNOCALLBACK = 0x4402;
}

/// <summary>
/// Static settings read by other code. The Unity path fields are filled in when the class is first
/// initialized.
/// </summary>
public class config
{
	public static string APP_Path =  Application.persistentDataPath;
    public static string ASSERT_PATH = Application.streamingAssetsPath + "/android/";

	public static string ICON_PATH = Application.streamingAssetsPath;
	public static TextureFormat TextureFormatMode = TextureFormat.ATC_RGBA8;
	public static string AF_PATH = "/android/";
	/// <summary>
	/// The platform's assets on the resource server, read from serverRes when asked for, so it
	/// follows that setting.
	/// </summary>
	public static string PlatAsset { get { return serverRes+"data/android/"; } }
	public static bool SongShen = false;
	public static string server = "http://203.0.113.28:5001/game_login2.php";	// server url (for loging in)
	public static int serverPort = 7867;										// login server port (usually 7878)
	public static string serverIP = "203.0.113.28";			// particular world/game server to connect to
	public static string serverkey = "<SERVER_KEY>";
	public static string serverRes = "http://cdn.example/lytl2/";
	public static bool NeedDecode = true;
	
	/// <summary>
	/// Static initializers run in the order written, so AF_PATH must stay above this line. If it
	/// moved below, it would still be null here and the path would end at "data/map".
	/// </summary>
	public static string INTER_ASSET_PATH = "data/map" + AF_PATH;
	public static string VDM_PATH = "data/vdm/";
}
