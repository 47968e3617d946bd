/*
 * Part of the UIMsgReceive MonoBehaviour that reacts to messages delivered to it. Most handlers
 * take a loosely typed param, usually a dictionary, and cast its entries. A handler then does one
 * of three things: updates a panel that is already open, sends a follow-up message through uiToui,
 * or starts an asset bundle load whose callback builds the panel. Open panels are held in fields
 * that the handlers test for null, and the message is dropped or redirected when the field is
 * empty. dataLoadOk routes each finished download to the panel that asked for it, while
 * OpenLoginUI and CloseAllLoginPanel bring up and tear down the login screens. Shared state
 * includes DisplayMap's static fields, Global.mInterClient and the ghost table, which is locked in
 * both places it is read here.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using InterMsg;


/// <summary>
/// 此类主要用于接收从其他区域发过来的消息,并进行处理.它本身不干任何事情
//如果有需要界面发出消息,则需要调用uitoui();
/// </summary>
public partial class UIMsgReceive : MonoBehaviour {

	/// <summary>
	/// Stores the new total from "allpoint" and refreshes an open liveness panel, then branches on
	/// "addtype". A non-empty type with a positive "addpoint" plays the gain animation and keeps
	/// the amount in Liveaddpoint. A non-empty type with zero or fewer points only re-clips the
	/// liveness bar. An empty type sets the maximum from "addCnt" instead. The casts unbox, so each
	/// value must be stored as exactly int or string, or the cast throws InvalidCastException.
	/// </summary>
	void processActivityLevelChange(object param)
	{
		if(param != null)
		{
			Dictionary<string, object> vDictionary = param as Dictionary<string, object>;
			DisplayMap.mAllActivityLevelPoint = (int)vDictionary["allpoint"];
			if(livenessPanel != null)
			{
				LivenessController vLiveness = livenessPanel.GetComponent<LivenessController>();
				if(vLiveness != null)
				{
					vLiveness.UpdateLiveness();
				}
			}
			if((string)vDictionary["addtype"] != string.Empty)
			{
                if ((int)vDictionary["addpoint"] > 0)
                {
                    _xmlDataParse.doAddLivenessAnim((int)vDictionary["addpoint"]);
                    Liveaddpoint = (int)vDictionary["addpoint"];
                }
                else {
                    // Maps the total onto the clip's y value starting at -80: 0 points gives -80,
                    // 110 gives -80 + 0.5 * 80 = -40, and 220 gives 0. The float cast comes first
                    // so the division is not integer division, which would turn 110 / 220 into 0.
                    // Only y changes; x, z and w are copied from the current clip range.
                    float vAct = -80 + (float)DisplayMap.mAllActivityLevelPoint / 220 * 80;
                    _xmlDataParse.mLivenessPanel.clipRange = new Vector4(_xmlDataParse.mLivenessPanel.clipRange.x,
                                                                       vAct,
                                                                         _xmlDataParse.mLivenessPanel.clipRange.z,
                                                                         _xmlDataParse.mLivenessPanel.clipRange.w);
                }
			}
			else
			{
				DisplayMap.mMaxActivityLevelPoint = (int)vDictionary["addCnt"];
			}
		}
	}

    /// <summary>
    /// Runs only when started with StartCoroutine. The delay grows with LoginLoadingTime, so 3
    /// seconds of loading time gives a 5 second wait before the single request is sent.
    /// </summary>
    IEnumerator CheckOffLine()
    {
        yield return new WaitForSeconds(2+LoginLoadingTime);
        Global.mInterClient.IconTalk("lxgj", string.Empty, "101");
    }

    /// <summary>
    /// Waits a fixed 30 seconds after being started, then sends one init request.
    /// </summary>
    IEnumerator GetSiHuo()
    {
        yield return new WaitForSeconds(30);
        Global.mInterClient.IconTalk("marketer", string.Empty, "init");
    }

    /// <summary>
    /// Shows the power change animation only for a real change from a known value. A missing
    /// dictionary or prefab returns early, as does an old value of 0 or an unchanged value.
    /// </summary>
    void ShowMainPower(object param)
    {
        Dictionary<object, object> vDic = param as Dictionary<object, object>;
        if (vDic == null) return;
        if (Res_PowerAnimation == null) return;
        int oldAllce = (int)vDic["oldAllce"];
        int newAllce = (int)vDic["newAllce"];
        if (oldAllce == 0 || newAllce == oldAllce) return;
        // A previous animation still referenced is flagged with mRemove before PowerAnimationObj
        // is pointed at the new instance, so the field always tracks the latest one.
        if (PowerAnimationObj != null)
            PowerAnimationObj.mRemove = true;
        GameObject vObj = Instantiate(Res_PowerAnimation) as GameObject;
        vObj.transform.parent = Windows.transform;
        // Placed relative to the screen anchors: 385 units left of the right anchor and 330 above
        // the bottom anchor, at z -200.
        vObj.transform.localPosition = new Vector3(rightAnchor.transform.localPosition.x-385, DownAnchor.transform.localPosition.y+330, -200);
        vObj.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
        PowerAnimationObj = vObj.GetComponent<PowerAnimation>();
        PowerAnimationObj.Init(oldAllce, newAllce);
        // The label shows the main character's current mAllce, not the newAllce value from the
        // message.
        _DisplayGround._LeftTopController.mPower.text = Global.mInterClient.mMainCharacter.mAllce.ToString();
    }

    /// <summary>
    /// Acts once per request. isCheckJoystatic is cleared before isShowJoystick is applied, so
    /// later calls do nothing until the flag is set again.
    /// </summary>
    void ShowJoystic()
    {
        if (UISettingPanel.isCheckJoystatic == false)
            return ;
        UISettingPanel.isCheckJoystatic = false ;
        if (UISettingPanel.isShowJoystick == true)
            Joystick.gameObject.SetActive(true);
        else
            Joystick.gameObject.SetActive(false);
    }

    void UpdateRotary(object param)
    {
        // Uses a direct cast rather than as, so a param of another type throws
        // InvalidCastException here instead of being ignored.
        Dictionary<object, object> vDic = (Dictionary<object, object>)param;
        int skill_type = (int)vDic["skill_type"];
        Rotary.CheckActive(skill_type);
    }
    /// <summary>
    /// Expects all six keys in a Dictionary&lt;string, int&gt;; a missing key throws
    /// KeyNotFoundException. Button_Pos is the index into ButtonTrans.
    /// </summary>
    void AddRotary(object param)
    {
        Dictionary<string, int> vDic = param as Dictionary<string, int>;
        if (vDic != null)
        {
            int id = vDic["Type_Id"];
            int pos = vDic["Item_Pos"];
            int type = vDic["Button_Type"];
            int iconId = vDic["IconID"];
            int btnpos = vDic["Button_Pos"];
            int cover = vDic["Cover"];
            // Cover 1 overwrites whatever is in the slot. Any other value fills the slot only when
            // its ButtonID is 0, so an occupied slot is left alone. saveSet runs only when a
            // button was actually set.
            if (cover == 1)
            {
                Rotary.ButtonTrans[btnpos].SetButton(id, type, pos, iconId, -1, false);
                Rotary.saveSet();
            }
            else{
                if(Rotary.ButtonTrans[btnpos].ButtonID == 0){
                    Rotary.ButtonTrans[btnpos].SetButton(id, type, pos, iconId, -1, false);
                    Rotary.saveSet();
                }
            }
        }
    }

    void AddSkillEffect(object param)
    {
        Dictionary<string, object> vDic = param as Dictionary<string, object>;
        if (vDic != null)
        {
            // CheckVacancy gives -1 when no slot is available, and then no effect is shown.
            // Otherwise the effect is shown at the returned slot index, with the skill id and
            // world position from the message.
            int vVacancy = Rotary.CheckVacancy();
            if (vVacancy == -1) return;
            Rotary.ShowAddSkillEffect(vVacancy, (int)vDic["SkillID"], (Vector3)vDic["Pos"]);
        }
    }


    void ShortcutBar(int _num)
    {
        mShortcutBar.ShowPanel(_num);
    }


    /// <summary>
    /// Scans every value of the message. Each value containing far_npc is parsed into an NPC title
    /// and id and sent to GetTalkData. After the scan, if RecPKHDTS is set, the msg entry is
    /// checked for the &lt;HDTS&gt; tag.
    /// </summary>
    void CheckPLAYERTalk(object msg)
    {
        Dictionary<object, object> vDic = msg as Dictionary<object, object>;
        foreach (KeyValuePair<object, object> kvp in vDic)
        {
            string vMsg = kvp.Value.ToString();
            if (vMsg.Contains("far_npc"))
            {
                // Example: "{far_npc:Elder_37}<window>Go" gives tipPos 18. vTip becomes
                // "<window>Go", keeping the tag. url becomes "far_npc:Elder_37" once its first and
                // last characters are dropped. Splitting on ':' and then '_' gives the title
                // "Elder" and id 37.
                int tipPos = vMsg.IndexOf("<window>");
                string vTip = vMsg.Substring(tipPos);
                string url = vMsg.Substring(0, tipPos);
                url = url.Substring(1, url.Length - 2);
                string[] vData = url.Split(':');
                vData = vData[1].Split('_');
                int id = 0;
                // TryParse leaves id at 0 when the text after the underscore is not a number; the
                // int is then cast to uint for the source id.
                int.TryParse(vData[1], out id);
                uint srcid = (uint)id;
                _xmlDataParse.GetTalkData(vData[0], vTip, srcid);
            }
        }
        if (RecPKHDTS)
        {
            string msgString = (string)vDic["msg"];
            // Only characters above level 1 get the panel. The tag is removed from the text and
            // the seed is stored in HDTSSeed before the M_HDTSPANEL message is sent through
            // uiToui.
            if (Global.mInterClient.mMainCharacter.mLevel > 1 && msgString.Contains("<HDTS>"))
            {
                msgString = msgString.Replace("<HDTS>", string.Empty);
                InterSource.Msgparam hdtsMsg = new InterSource.Msgparam();
                hdtsMsg.msgType = (int)UpdateMsgType.M_HDTSPANEL;
                HDTSSeed = (int)vDic["seed"];
                hdtsMsg.param = msgString;
                uiToui(hdtsMsg);
            }
        }
    }



    /// <summary>
    /// Follows the same path as the far_npc branch of CheckPLAYERTalk: the title, message and
    /// source id go to GetTalkData. srcid must be boxed as uint, and flags and param as int.
    /// </summary>
    void processNPCTalk(object param)
    {
        Dictionary<object, object> vDictionary = param as Dictionary<object, object>;
        if (vDictionary != null)
        {
            uint vSrcid = (uint)vDictionary["srcid"];
            int vFlags = (int)vDictionary["flags"];
            int vParam = (int)vDictionary["param"];
            string vTitle = (string)vDictionary["title"];
            string vMsg = (string)vDictionary["msg"];
            _xmlDataParse.GetTalkData(vTitle, vMsg, vSrcid);
        }
    }

    /// <summary>
    /// Keeps only the task name before the first space, so "Hunt Wolves" becomes "Hunt". Two
    /// specific task id and state pairs set extra flags first. Every task is then passed to
    /// GetTaskData with its state and four parameters.
    /// </summary>
    void InsertTask(object param)
    {
        InterMsg.InterTask vTask = param as InterMsg.InterTask;
        string vTaskName = vTask.mName;
        if (vTaskName.Contains(" "))
        {
            vTaskName = vTaskName.Substring(0, vTaskName.IndexOf(" "));
        }
        if (vTask.mTaskID == 150 && vTask.mState == 1793)//必须要做娱乐地劫,弹出窗口提示
        {
            _DisplayGround.AutoDoTask = true;
        }
        if (vTask.mTaskID == 150 && vTask.mState == 1804)//实力测试窗口
        {
            littleMap.StartCheckMap = true;
            AutoHGHYTask = true;
        }
        _xmlDataParse.GetTaskData(vTask.mShortDesp, vTaskName, vTask.mTaskID, vTask.mState, vTask.mParam_1, vTask.mParam_2, vTask.mParam_3, vTask.mParam_4);
    }

    void processNameAdd(object param)
    {
        // param must be a boxed uint. Both the ghost entry and the display object are checked and
        // used while the ghost table is locked, so the lookup and SetGhostName see the same entry.
        // Ghosts are keyed by the id's decimal string.
        uint vID = (uint)param;
        lock (Global.mInterClient.mMap.mGhosts)
        {
            if (DisplayMap.mLayerMid != null && Global.mInterClient != null &&
            Global.mInterClient.mMap.mGhosts.ContainsKey(vID.ToString()) &&
               DisplayMap.mLayerMid.find_object(vID) != null)
            {
                DisplayMap.SetGhostName(Global.mInterClient.mMap.mGhosts[vID.ToString()], (DisplayObjectPlayer)DisplayMap.mLayerMid.find_object(vID));
            }
        }

    }


    void processNewFunction(object param)
    {
        Dictionary<string, object> vDic = param as Dictionary<string, object>;
        int flag = (int)vDic["flag"];
        string vicon = (string)vDic["Icon"];
        string msg = (string)vDic["msg"];
        string msgDetail = (string)vDic["msgDetail"];
        // Flags 0 and 1 end with no action for every icon. Only flag 2 with one of the seven
        // listed module names reaches ConfirmNewFunction; any other name falls through with
        // nothing done.
        switch (flag)
        {
            // 0 第一登录显示 模块开启预告  1 升级提示  2 满足条件提示

            case 0: break;

            case 1: switch (vicon)
                    {
                        case "技能系统":
                        case "翅膀系统":
                        case "装备强化":
                        case "元神系统":
                        case "VIP":
                        case "坐骑系统":
                        case "勋章系统":
                            break;
                    }
                    break;
            case 2: switch (vicon)
                    {
                        case "技能系统":
                        case "翅膀系统":
                        case "装备强化":
                        case "元神系统":
                        case "VIP":
                        case "坐骑系统":
                        case "勋章系统":
                            mShortcutBar.ConfirmNewFunction(vicon);
                            break;
                    }
                    break;
        }

    }

    void processSevenDayWindown(object param)
    {
        // The Msgparam built here is sent only for 220 (as M_EveryDay) and 53 (as
        // M_SevenDayCzPanel with msgDirection 0). 100 only resets ShowJiHuo, and other values do
        // nothing.
        int vType = (int)param;
        InterSource.Msgparam vParam = new InterSource.Msgparam();
        switch (vType)
        {
            case 100://七天乐期间升到65时候，提示进入绝活界面
                ShowJiHuo = 0;
                break;
            case 220:
                vParam.msgType = (int)UpdateMsgType.M_EveryDay;
                uiToui(vParam);
                break;
            case 53:
                vParam.msgType = (int)UpdateMsgType.M_SevenDayCzPanel;
                vParam.msgDirection = 0;
                uiToui(vParam);
                break;
            default:
                break;
        }
    }


    void processOpenGUIPanel(object param)
    {
        // Only the value 100 has an effect, sending M_LEVELLIBAO through uiToui; other values are
        // ignored.
        int vType = (int)param;
        switch (vType)
        {
            case 100:
                InterSource.Msgparam msg = new InterSource.Msgparam();
                msg.msgType = (int)UpdateMsgType.M_LEVELLIBAO;
                uiToui(msg);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Routes a finished load by vData.type to the panel that asked for it, passing vData.url. When
    /// the target panel field is null the result is dropped, and unknown types fall to default and
    /// do nothing.
    /// </summary>
    void dataLoadOk(object param)
    {
        InterSource.NetData vData = param as InterSource.NetData;

        switch (vData.type)
        {
            case (int)UpdateMsgType.M_Equip_Icon:

                // Exactly one open panel gets the icon, picked in this order: equipment, then
                // sell, then bonus depot, then depot.
                if (equipPanel != null && EquipPanelObj != null)
                {
                    EquipPanelObj.Update_EquipIcon(vData.url);
                }
                else if (SellPanel != null && mSellPanel != null)
                {
                    mSellPanel.Update_EquipIcon(vData.url);
                }
                else if (bonusdepotPanel != null && mBonusDepot != null)
                {
                    mBonusDepot.Update_EquipIcon(vData.url);
                }
                else if (DepotPanel != null && localDepot != null)
                {
                    localDepot.Update_EquipIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_Bonus_Icon:

                if (bonusPanel != null)
                {
                    bonusPanel.GetComponent<TreasureDig>().Update_Icon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_Award_Icon:

                if (BonusItemPanel != null)
                {
                    BonusItemPanel.GetComponent<TreasureItem>().Update_Icon(vData.url);
                }

                break;

            case (int)UpdateMsgType.M_JingYangInstancePanel:
                if (JYPanel != null)
                {
                    JYPanel.GetComponent<JYGift>().Update_Icon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_MylspPanel:
                if (SIHUOPanel != null)
                {
                    SIHUOPanel.GetComponent<SiHuo>().Update_Icon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_SevenDayPanel:
                if (sevendayPanel != null)
                {
                    SevenDay vSevenDay = sevendayPanel.GetComponent<SevenDay>();
                    // Every entry in mObjList receives the same url; each entry is read through
                    // its SevenDayObj component.
                    for (int i = 0; i < vSevenDay.mObjList.Count; i++)
                    {
                        vSevenDay.mObjList[i].GetComponent<SevenDayObj>().Update_Icon(vData.url);
                    }
                }
                break;

            case (int)UpdateMsgType.M_EverydayVipPanel:
                if (fuliPanel != null)
                {
                    Fuli vFuli = fuliPanel.GetComponent<Fuli>();
                    for (int i = 0; i < vFuli.mObjList.Count; i++)
                    {
                        vFuli.mObjList[i].GetComponent<Fuliobj>().Update_Icon(vData.url);
                    }
                }
                break;

            case (int)UpdateMsgType.M_EveryDay_Icon:
                if (everydayPanel != null)
                {
                    everydayPanel.GetComponent<EveryDay>().Update_Icon(vData.url);
                }
                break;


            case (int)UpdateMsgType.M_ShouChong:
                if (shouchongPanel != null)
                {
                    shouchongPanel.GetComponent<ShouChong>().Update_Icon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_SevenDayCz_Icon:
                if (CzJlPanel != null)
                {
                    SevenDayCz vSevenDayCZ = CzJlPanel.GetComponent<SevenDayCz>();
                    for (int i = 0; i < vSevenDayCZ.mObjList.Count; i++)
                    {
                        vSevenDayCZ.mObjList[i].GetComponent<CZLB>().Update_Icon(vData.url);
                    }
                }
                break;

            case (int)UpdateMsgType.M_ChaoZhiPanel:
                if (chaozhiPanel != null)
                {
                    chaozhiPanel.GetComponent<ChaoZhiHaoLi>().Update_Icon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_ITEM_Icon:
                itemTipPanel.UpdataTipIcon(vData.url);
                break;

            case (int)UpdateMsgType.M_ChangeItemTips_Icon:
                if (changItemTipsPanel != null)
                {
                    changItemTipsPanel.GetComponent<ChangItemTips>().Update_RoleIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_ChatPanel:
                if (chatPanel != null)
                {
                    chatPanel.GetComponent<Chat>().Update_RoleIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_ChatMessage_Icon:
                _ChatMessage.Update_RoleIcon(vData.url);
                break;

            case (int)UpdateMsgType.M_Smelter_Icon:
                if (smelterPanel != null)
                {
                    Smelter vSmelter = smelterPanel.GetComponent<Smelter>();
                    if (vSmelter.ZBQHPanel != null)
                    {
                        vSmelter.ZBQHPanel.GetComponent<QiangHua>().Update_StoneIcon(vData.url);
                    }
                }
                break;

            case (int)UpdateMsgType.M_Smelter_RoleIcon:
                if (smelterPanel != null)
                {
                    smelterPanel.GetComponent<Smelter>().Update_ItemIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_TaskReward_Icon:
                if (livenessPanel != null)
                {
                    LivenessController vLiveness = livenessPanel.GetComponent<LivenessController>();
                    // This case ignores the url and only refreshes the reward display.
                    if (vLiveness != null) vLiveness.UpdataReward();
                }
                break;

            case (int)UpdateMsgType.M_SkillPanel:

                if (skillPanel != null && SkillPanelObj != null)
                {
                    SkillPanelObj.Update_SkillIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_ActivateTips:
                if (activateTipsPanel != null)
                {
                    activateTipsPanel.GetComponent<ActivateTips>().Update_SkillIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_SmelterPanel_RoleIcon:
                if (smelterPanel != null)
                {
                    smelterPanel.GetComponent<Smelter>().Update_RoleIcon(vData.url);
                }
                break;

            // Not exclusive: every one of the six panels that is open receives the same role icon
            // url.
            case (int)UpdateMsgType.M_QHLBPanel_RoleIcon:
                if (qhlbPanel != null)//强化礼包
                {
                    qhlbPanel.GetComponent<QHLB>().Update_RoleIcon(vData.url);
                }
                if (zzhyPanel != null)//转职回馈
                {
                    zzhyPanel.GetComponent<ZZHY>().Update_RoleIcon(vData.url);
                }
                if (kfylPanel != null)//开服盈利
                {
                    kfylPanel.GetComponent<KFYL>().Update_RoleIcon(vData.url);
                }
                if (zjjnPanel != null)//战绩酒柜
                {
                    zjjnPanel.GetComponent<ZJJN>().Update_RoleIcon(vData.url);
                }
                if (zgbqPanel != null)//战斗宝器
                {
                    zgbqPanel.GetComponent<ZGBQ>().Update_RoleIcon(vData.url);
                }
                if (qwfwPanel != null)//气魄符文
                {
                    qwfwPanel.GetComponent<QWFW>().Update_RoleIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_TransactionPanel_RoleIcon:
                if (TransactionObj != null)
                {
                    TransactionObj.Update_TransactionIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_OtherPlayerx_RoleIcon:
                if (PlayerProperty != null)
                {
                    PlayerProperty.Update_PropertyIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_MallPanel_RoleIcon:
                if (mallPanel != null)
                {
                    mallPanel.GetComponent<Mall>().Update_ShopIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_Attribute_Icon:

                if (attributePanel != null && _Attribute != null)
                {
                    _Attribute.Update_RoleIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_MEDAL_Icon:
                if (medalPanel != null && mMedal != null)
                {
                    mMedal.Update_MedalIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_WingPanel_Icon:
                if (wingPanel != null && WingPanelObj != null)
                {
                    WingPanelObj.Update_WingIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_SpiritPanel_Icon:
                if (spiritPanel != null && spiritPanelObj != null)
                {
                    spiritPanelObj.Update_SpiritIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_Rotary_Icon:
                // Ignores the url; the Rotary bar reloads its own button icons.
                Rotary.UpdateButton_Icon();
                break;
            case (int)UpdateMsgType.M_Zsze_Icon:
                // The feature panel takes priority. The dialog controller is updated only when
                // that panel is not open, and neither call uses the url.
                if (tesewanfaPanel != null)
                {
                    tesewanfaPanel.GetComponent<TesewanfaPanel>().UpdateRewardImg();
                }
                else if (_dialogController != null)
                {
                    _dialogController.ShowRewardImg();
                }
                break;

            case (int)UpdateMsgType.M_RechargeActivity_Icon:
                if (rechargeActivityPanel != null)
                {
                    rechargeActivity.Update_rechargeIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_Zhuansheng_Icon:
                if (ZhuanshengPanel != null)
                {
                    ZhuanshengPanel.GetComponent<Zhuanshengshizhe>().SetItemTexture(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_EightDiagrams_Icon:
                if (eightDiagramsPanel != null)
                {
                    eightDiagramsPanel.GetComponent<EightDiagramsMsg>().UpdateBgLoadDiaGifts(vData.url);
                }

                break;

            case (int)UpdateMsgType.M_EightDiagrams_GiftShow:
                if (eightDiagramsPanel != null)
                {
                    eightDiagramsPanel.GetComponent<EightDiagrams>().UpdateGiftShow(vData.url);
                }

                break;

            case (int)UpdateMsgType.M_PortableShop_SellIcon:
                if (mPortableShop != null)
                {
                    mPortableShop.Update_PortableShop_SellIcon(vData.url);
                }
                break;
            case (int)UpdateMsgType.M_PortableShop_BuyIcon:
                if (mPortableShop != null)
                {
                    mPortableShop.Update_PortableShop_BuyIcon(vData.url);
                }
                break;

            case (int)UpdateMsgType.M_NpcDialog_NODIALOG_Icon:

                // Relies on Unity's implicit bool conversion of an object reference, which is true
                // only for an existing, not destroyed object.
                if (_dialogControllerSpecial)
                {
                    _dialogControllerSpecial.GetComponent<NewDialogControllerSpecial>().doItemLoad(vData.url);
                }

                break;

            case (int)UpdateMsgType.M_ImpHegemony_PicShow:
                if (impHegemonyPanel)
                {
                    impHegemonyPanel.GetComponent<ImperialHegemony>().UpdateImageShow(vData.url);
                }
                break;
            case (int)UpdateMsgType.M_NewFunction_Icon:
                // Unlike most cases, this one has no open-panel check and always calls
                // FunPreNotice.
                FunPreNotice.UpdateLoadPic(vData.url);
                break;
            default:
                break;

        }
    }

    void LoadDepot(int pos)
    {
        // LoadDepot, LoadEquip, LoadSell and LoadAttribute forward the slot position without a
        // null check, so they expect their panel to be open. loadBonus and SlotAdd check their
        // panel first.
        localDepot.ChangeItem(pos);
    }

    void LoadEquip(int pos)
    {
        EquipPanelObj.ChangeItem(pos);
    }

    void LoadSell(int pos)
    {
        mSellPanel.ChangeItem(pos);
    }

    void loadBonus(int pos)
    {
        if (bonusdepotPanel != null)
        {
            mBonusDepot.ChangeItem(pos);
        }
    }

    void SlotAdd()
    {
        if (DepotPanel != null)
        {
            localDepot.UpLvDepotHander();
        }
    }

    void LoadAttribute(int Pos)
    {
        _Attribute.ChangeItem(Pos);
    }


    void openOtherPlayerPanel(object param)
    {
        // param must be a boxed uint, the player id handed to loadMsg.
        OplayerS.loadMsg((uint)param);
    }

    void Info_Player(object param)
    {
        // Applies one player's info. The property panel adopts the id when its TargetName matches
        // the name. A user object on the map gets star level, paralysis, ring buff and name
        // refreshed. An open hegemony panel gets the name and id.
        Dictionary<object, object> vDic = param as Dictionary<object, object>;
        if (vDic != null)
        {
            if (PlayerProperty != null && (string)vDic["name"] == PlayerProperty.TargetName)
            {
                PlayerProperty.TargetID = (uint)vDic["player_id"];
                PlayerProperty.SetDate();
            }
            // The cast to DisplayObjectPlayer is explicit, so find_object must return that type or
            // null. Only objects of type OBJECT_USER go on.
            DisplayObjectPlayer vObj = (DisplayObjectPlayer)DisplayMap.mLayerMid.find_object((uint)vDic["player_id"]);

            if (vObj != null && vObj.mObjectType == (uint)ObjectType.OBJECT_USER)
            {
                vObj.CheckStarLevel();

                _gameMsgReceive.CheckParalysis(vObj);

                _gameMsgReceive.CheckRingBuff();

                // Takes the same lock as processNameAdd; here the ghost is keyed by the object's
                // mParam as a string.
                lock (Global.mInterClient.mMap.mGhosts)
                {
                    if (Global.mInterClient.mMap.mGhosts.ContainsKey(vObj.mParam.ToString()))
                    {
                        InterGhost vGhost = Global.mInterClient.mMap.mGhosts[vObj.mParam.ToString()];
                        DisplayMap.SetGhostName(vGhost, vObj);
                    }
                }
            }
            if (impHegemonyPanel != null)
            {
                impHegemonyPanel.GetComponent<ImperialHegemony>().UpdatePlayerShow((string)vDic["name"], (uint)vDic["player_id"]);
            }
        }
    }
    void SetOtherPlayerTradeInviteButton(object param)
    {
        // Stores the inviter's name with SaveTransactionLis and then shows the confirmation
        // through OtherPlayerTradeInvite.
        OplayerS.SaveTransactionLis((string)param);
        OtherPlayerTradeInvite();
    }
    /// <summary>
    /// 弹出确认窗口
    /// </summary>
    public void OtherPlayerTradeInvite()//收到交易对方的邀请
    {
        OplayerS.ShowConfirmPanel();
        // The depth is set only after ShowConfirmPanel, and only if ConfirmPanel is non-null once
        // that call returns.
        if (OplayerS.ConfirmPanel != null)
        {
            SetDepth(OplayerS.ConfirmPanel, 0, 0);
        }
    }

    // 交易界面信息
    void OtherPlayerTradeInfo()
    {
        // An existing trade panel is reopened. With no panel and no trade target, nothing happens.
        // Only a set target with no panel loads the TransactionPanel bundle.
        if (TransactionObj != null || Global.mInterClient.mMainCharacter.mTradeTarget == string.Empty)
        {
            if (TransactionObj != null)
            {
                TransactionObj.OpenTransactionPanel();
            }
        }
        else
        {
            // The background size and inner area are assigned before ShowBG and ChangeInnerBG are
            // called. The loading indicator JiaZai is shown and SecPanel is set before the bundle
            // load starts, with loadTransaction as the callback.
            PanelOut(true);
            _BGController.center_x = 0f;
            _BGController.center_y = -5f;
            _BGController.width = 1113;
            _BGController.height = 675;
            _BGController.innerToTop = 1000;
            _BGController.innerBGLeftX = 0f;
            _BGController.innerBGTopY = 0f;
            _BGController.innerBGWidth = 0;
            _BGController.innerBGHeight = 0;
            _BGController.ShowBG(true, false, false, 0);
            _BGController.ChangeInnerBG("1-8-BG_0");
            JiaZai.SetActive(true);
            SecPanel = true;
            loadAssetBundle("TransactionPanel", loadTransaction);
        }
    }
    void ProcessChinaLimit(object param)
    {
        // Passes param on unchanged, wrapped as an M_ChinaLimitPlayer message.
        InterSource.Msgparam vParam = new InterSource.Msgparam();
        vParam.msgType = (int)UpdateMsgType.M_ChinaLimitPlayer;
        vParam.param = param;
        uiToui(vParam);
    }
    // 商城
    void OpenNpcShop(object param)
    {
        // A dictionary param is routed by its keys. Any other non-null param is treated as the
        // charge case and opens or refreshes the mall in MallPanel_Charge state. A null param does
        // nothing.
        if (param != null)
        {
            Dictionary<object, object> vDic = param as Dictionary<object, object>;
            if (vDic != null)
            {
                // A page equal to KFYL goes only to the open KFYL panel, and no mall is loaded.
                if ((int)vDic["page"] == KFYL)
                {
                    if (kfylPanel != null)
                    {
                        kfylPanel.GetComponent<KFYL>().SetData(param);
                    }
                }
                else if ((string)vDic["msg"] != "bagshop")
                {
                    // srcid must be boxed as uint. For the shop NPC, a mall already open in the
                    // same state is reused through RecieveCommmessage rather than reloaded.
                    // Otherwise mMallState is set before PanelOut and the MallPanel load.
                    if ((uint)vDic["srcid"] == Global.mInterClient.mVcoinShopNpcID)
                    {
                        if (mallPanel != null && DisplayMap.mMallState == MallPanel_ShopNPC)//只有商店NPC那么不关闭
                        {
                            Mall vWindow = mallPanel.GetComponent<Mall>();
                            if (vWindow != null)
                            {
                                vWindow.RecieveCommmessage(param);
                            }
                        }
                        else
                        {
                            DisplayMap.mMallState = MallPanel_ShopNPC;
                            PanelOut(true);
                            SecPanel = true;
                            loadAssetBundle("MallPanel", loadMALL, param);
                        }
                    }
                    else if (_xmlDataParse.mIsSell != true)
                    {
                        PanelOut(true);
                        DisplayMap.mMallState = MallPanel_NPC;
                        SecPanel = true;
                        loadAssetBundle("MallPanel", loadMALL, param);
                    }
                    else if (SellPanel == null)
                    {
                        PanelOut(true);
                        _BGController.center_x = 0f;
                        _BGController.center_y = -7;
                        _BGController.width = 1113;
                        _BGController.height = 680;
                        _BGController.innerToTop = 64;
                        _BGController.innerBGLeftX = -531;
                        _BGController.innerBGTopY = 269;
                        _BGController.innerBGWidth = 1063;
                        _BGController.innerBGHeight = 608;
                        _BGController.ShowBG(false, false, false, 0);
                        _BGController.ChangeInnerBG("1-8-BG_0");
                        JiaZai.SetActive(true);
                        SecPanel = true;

                        loadAssetBundle("SellPanel", loadSell, (uint)vDic["srcid"]);
                    }
                }
                else if (mPortableShop != null && (string)vDic["msg"] == "bagshop")
                {
                    mPortableShop.InitBuy();
                }
            }
            else if (mallPanel != null && DisplayMap.mMallState == MallPanel_Charge)//只有充值那么也不关闭界面
            {
                Mall vWindow = mallPanel.GetComponent<Mall>();
                if (vWindow != null)
                {
                    vWindow.RecieveCommmessage(param);
                }
            }
            else
            {
                DisplayMap.mMallState = MallPanel_Charge;
                PanelOut(true);
                SecPanel = true;
                loadAssetBundle("MallPanel", loadMALL, param);
            }
        }
    }



    void SetTipsPanel(object param)
    {
        // SecPanel is cleared first. The current TipsPanelState picks which tips bundle is loaded
        // with param, and an unlisted state loads nothing.
        SecPanel = false;
        switch (TipsPanelState)
        {
            case ACTIPS:
                loadAssetBundle("ActivityTipsPanel", loadActivityTips, param);
                break;
            case AVATIPS:
                loadAssetBundle("ActivateTipsPanel", loadActivateTips, param);
                break;
            case CITIPS:
                loadAssetBundle("ChangItemTipsPanel", loadChangItemTips, param);
                break;
            case EQTIPS:
                loadAssetBundle("EquipTipsPanel", loadEquipTips, param);
                break;
            case TSTIPS:
                loadAssetBundle("TaskTipsPanel", loadTaskTips, param);
                break;
            case VIPALERT:
                loadAssetBundle("VIPAlertPanel", loadVipAlertTips, param);
                break;
            case HDTSMSG:
                loadAssetBundle("HDTSPanel", loadHDTSTips, param);
                break;
            case ZHUANSHENSUCESS:
                loadAssetBundle("ZhuanShengSuccessPrefab", loadZhuangShengSuccessTip, param);
                break;
            default:
                break;
        }
    }


    void OpenLoginUI(int id, object param)
    {
        // While the brivania login panel exists, every login UI request is dropped.
        if (aifengloginPanel != null) return;

        // Each id loads one bundle with its own callback, and unknown ids load nothing in the
        // switch.
        switch (id)
        {

            case LOGINPANEL:
                loadAssetBundle("LoginPanel", loadLogin, param);
                break;

            case SELECTSERV:
                loadAssetBundle("SelectServer", loadSelectServ, param);
                break;

            case SELECTCHAR:
                loadAssetBundle("SelectCharacter", loadSelectChar, param);
                break;

            case REGISTER:
                loadAssetBundle("Register", loadRegister, param);
                break;

            case CREATECHAR:
                loadAssetBundle("CreateCharacter", loadCreatChar, param);
                break;

            case NONETWORKTIPS:
                loadAssetBundle("NoNetworkTips", loadNoNetworkTips, param);
                break;

            case CONNECTAGAINTIPS:
                // CONNECTAGAINTIPS and LOADING load the same Loading bundle with different
                // callbacks; LOADING passes no param.
                loadAssetBundle("Loading", loadConnectAgainTips, param);
                break;

            case LOADING:
                loadAssetBundle("Loading", loadLoading);
                break;

            case BGPANEL:
                loadAssetBundle("BgPanel", loadBgPanel, param);
                break;
            case AIFENGLOGIN:
                loadAssetBundle("aifengloginPanel", AiFengloginPanel, param);
                break;
            default:
                break;
        }

        // JiaZai is hidden right after the load starts, for every id that gets past the guard,
        // including unknown ones.
        JiaZai.SetActive(false);

        // When no background exists yet, it is added for REGISTER, NONETWORKTIPS,
        // CONNECTAGAINTIPS, AIFENGLOGIN and unlisted ids. The excluded ids either are the
        // background itself or get none here.
        if (bgPanel == null && id != LOADING
                && id != BGPANEL && id != SELECTSERV && id != CREATECHAR
                && id != LOGINPANEL && id != SELECTCHAR)
            loadAssetBundle("BgPanel", loadBgPanel);//默认场景

    }

    /// <summary>
    /// 关闭所有在登陆场景上的UI界面.在游戏场景则是打开默认界面.并不是打开所有界面
    /// 可以关闭一些没有被释放的界面
    /// </summary>
    public void CloseAllLoginPanel()
    {
        // The bulletin is hidden and the static background shown before any panel is closed.
        _LoginController.BullentinPanel.SetActive(false);
        _LoginController.ShowStaticBG();
        // Every login screen id, including the background and loading screens, is closed with
        // false.
        ClosePanel(BGPANEL, false);
        ClosePanel(LOGINPANEL, false);
        ClosePanel(SELECTCHAR, false);
        ClosePanel(CREATECHAR, false);
        ClosePanel(AIFENGLOGIN, false);
        ClosePanel(SELECTSERV, false);
        ClosePanel(REGISTER, false);
        ClosePanel(LOADING, false);
        ClosePanel(NONETWORKTIPS, false);
        ClosePanel(CONNECTAGAINTIPS, false);

        // Runs after all the ClosePanel calls, and a full garbage collection follows.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
