/*
 * Dispatches incoming window messages to the UI panels of this partial UIMsgReceive class and
 * keeps some shared state in step with them. NpcTalkWindow reads a dictionary of boxed values and
 * picks a feature by "windowid". In most branches it then picks an action by "talkid" and hands
 * the "msg" string to the component of a panel that is already loaded; when that panel is null the
 * message is usually dropped. A few branches instead prepare the shared _BGController background,
 * show JiaZai, set SecPanel and start an asset-bundle load whose callback receives the message
 * data. Others update LittleMap.OffDeadTime, the littleMap market retry state, the boss state
 * tables with RCHDCount, or WhoKillMe, while UpdateVIPTime and DisconnectNet handle the VIP
 * countdown and a lost connection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using InterMsg;

public partial class UIMsgReceive : MonoBehaviour
{
    /// <summary>
    /// Every key is read with the dictionary indexer, so a missing "windowid", "talkid" or "msg"
    /// that a branch needs throws KeyNotFoundException; only windowid 18 checks that "msg" is
    /// present. The (int), (uint) and (string) casts unbox or convert object values, so the sender
    /// must box exactly those types: a boxed long under "talkid" would throw InvalidCastException.
    /// A windowid with no matching case falls through the switch with no effect.
    /// </summary>
    private void NpcTalkWindow(InterSource.Msgparam msg)
    {
        // msg.param must be a Dictionary<object, object>; any other object makes this cast throw,
        // and a null param gives a null dictionary whose first lookup throws
        // NullReferenceException.
        Dictionary<object, object> param = (Dictionary<object, object>)msg.param;

        // The outer value selects the feature, and each case defines its own meaning for "talkid",
        // so the same talkid number triggers unrelated actions under different windowid values.
        switch ((int)param["windowid"])
        {
            //Control open or close the ToastPanel
            case 3:
                // With no toast panel yet, the message opens it; once the panel exists, the same
                // windowid carries talkid actions instead. The opening message is not applied
                // through setData here but handed whole, as msg.param, to loadAssetBundle with the
                // loadTOAST callback.
                if (null == toastPanel)
                {
                    // The same opening sequence appears for windowid 40, 41 (talkid 1) and 45 with
                    // different numbers: call PanelOut(true), set the _BGController geometry
                    // fields, call SetInnerBG, ShowBG and ChangeInnerBG, show JiaZai and set
                    // SecPanel, and only then start the bundle load. Here innerBGLeftX is minus
                    // half of innerBGWidth (854 / 2 = 427).
                    PanelOut(true);
                    _BGController.center_x = 0;
                    _BGController.center_y = -33;
                    _BGController.width = 904;
                    _BGController.height = 704;
                    _BGController.innerToTop = 104;
                    _BGController.innerBGLeftX = -427;
                    _BGController.innerBGTopY = 205;
                    _BGController.innerBGWidth = 854;
                    _BGController.innerBGHeight = 583;
                    _BGController.SetInnerBG(0);
                    _BGController.ShowBG(false, false, false, 0);
                    _BGController.ChangeInnerBG("1-8-BG_0");
                    JiaZai.SetActive(true);
                    SecPanel = true;
                    
                    loadAssetBundle("ToastPanel", loadTOAST, msg.param);
                }
                else
                {
                    // talkid 0 needs no payload and forwards an attribute-panel view message;
                    // talkid 1 requires "msg" as a string and "srcid" boxed as uint. Other talkid
                    // values are ignored.
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            // Only msgType is set, so the receiving view gets this Msgparam with
                            // its param left at the default.
                            InterSource.Msgparam attributeMsg = new InterSource.Msgparam();
                            attributeMsg.msgType = (int)(InterSource.ViewId.EVIEW_ID_PANEL_ATTRIBUTE);
                            uiToui(attributeMsg);
                            break;
                        case 1:
                            // Later talkid 1 messages reach the loaded Toast component directly
                            // with the text and the source id.
                            toastPanel.GetComponent<Toast>().setData((string)param["msg"], (uint)param["srcid"]);
                            break;
                    }
                }
                break;

            //消息私聊窗口
            case 5:
                // All three actions read "msg" as a string, and each touches only panels that are
                // currently loaded.
                switch ((int)param["talkid"])
                {
                    case 1:
                        if (null != spiritPanel)
                        {
                            spiritPanel.GetComponent<Spirit>().setData((string)param["msg"]);
                        }
                        // A loaded attributePanel is not enough: _Attribute must also be non-null
                        // before SpiritSetData is called.
                        if (null != attributePanel && null != _Attribute)
                        {
                            _Attribute.SpiritSetData((string)param["msg"]);
                        }
                        // Runs for every talkid 1 message, whether or not either panel was
                        // updated, with the main character and the current DisplayMap.mTarget.
                        DisplayMap.SetGhostName(Global.mInterClient.mMainCharacter, DisplayMap.mTarget);
                        break;

                    case 3:
                        if (null != spiritPanel)
                        {
                            spiritPanel.GetComponent<Spirit>().zbSetData((string)param["msg"]);
                        }
                        break;

                    case 4:
                        if (null != spiritPanel)
                        {
                            spiritPanel.GetComponent<Spirit>().QuickBuy((string)param["msg"]);
                        }
                        break;
                }
                break;

            //储值系统
            case 8:
                // The param reference itself is forwarded, so the receiving view sees the same
                // windowid, talkid and msg entries that this method read.
                InterSource.Msgparam chongzhiMsg = new InterSource.Msgparam();
                chongzhiMsg.msgType = (int)(InterSource.ViewId.EVIEW_ID_PANEL_CHONGZHI);
                chongzhiMsg.param = msg.param;
                uiToui(chongzhiMsg);
                break;

            //体验服
            case 14:
                // Same forwarding as windowid 8, but to the EVIEW_ID_PANEL_KAIFU view.
                InterSource.Msgparam kaifuMsg = new InterSource.Msgparam();
                kaifuMsg.msgType = (int)(InterSource.ViewId.EVIEW_ID_PANEL_KAIFU);
                kaifuMsg.param = msg.param;
                uiToui(kaifuMsg);
                break;

            //活跃度领奖,活跃度面板
            case 16:
                break;

            //
            case 17:
                // GetComponent returns null when the panel has no LivenessController, so two
                // checks are needed, one for the panel and one for the component; if either is
                // missing the message is dropped.
                LivenessController lvController = null;
                if (livenessPanel != null)
                {
                    lvController = livenessPanel.GetComponent<LivenessController>();
                }
                if (lvController != null)
                {
                    switch ((int)param["talkid"])
                    {
                        case 1:
                            lvController.SetRewardData((string)param["msg"]);
                            break;

                        case 2:
                            lvController.SetButtonState((string)param["msg"]);
                            break;

                        case 3:
                            lvController.SetHdData((string)param["msg"]);
                            break;
                    }
                }
                break;

            //翅膀面板
            case 18:
                if (null != WingPanelObj)
                {
                    // "msg" is optional for this window. Without it, RefreshData still runs with
                    // String.Empty, and the talkid is passed through unchanged for RefreshData to
                    // interpret.
                    if (param.ContainsKey("msg"))
                    {
                        WingPanelObj.RefreshData((int)param["talkid"], (string)param["msg"]);
                    }
                    else
                    {
                        WingPanelObj.RefreshData((int)param["talkid"], String.Empty);
                    }
                }
                break;

            //人物排行
            case 19:
                break;

            //四季勋章
            case 20:
                if (null != mMedal)
                {
                    // talkid 0 to 2 map to the three medal handlers; other values do nothing.
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            mMedal.MedalDataHander((string)param["msg"]);
                            break;
                        case 1:
                            mMedal.MedalLevelUpdataData((string)param["msg"]);
                            break;
                        case 2:
                            mMedal.LevelUpSucess((string)param["msg"]);
                            break;
                        case 3:
                            break;
                    }
                }
                break;

            //7日登陆礼包
            case 21:
                switch ((int)param["talkid"])
                {
                    case 0:
                        if (sevendayPanel != null)
                        {
                            // SetData takes no argument, so the string is stored in mmsg on the
                            // component first and only then is SetData called.
                            sevendayPanel.GetComponent<SevenDay>().mmsg = (string)param["msg"];
                            sevendayPanel.GetComponent<SevenDay>().SetData();
                        }                        
                        break;

                    case 1:
                        if (sevendayPanel != null)
                        {                            
                            sevendayPanel.GetComponent<SevenDay>().ButtonSet((string)param["msg"]);
                        }                        
                        break;
                }
                break;

            //福利
            case 22:
                switch ((int)param["talkid"])
                {
                    case 0:
                        // Both actions require the Fuli component's State to be 0, and in any
                        // other state the message is dropped. Windowid 56 reaches the same
                        // component without that check.
                        if (fuliPanel != null && fuliPanel.GetComponent<Fuli>().State == 0)
                        {
                            fuliPanel.GetComponent<Fuli>().LevelData((string)param["msg"]);
                        }
                        break;

                    case 1:
                        if (fuliPanel != null && fuliPanel.GetComponent<Fuli>().State == 0)
                        {                            
                            fuliPanel.GetComponent<Fuli>().SetLevelButton((string)param["msg"]);
                        }
                        break;
                }
                break;

            //万历预购
            case 23:
                break;

            //等级排行
            case 25:
                // Windowids 25 and 26 differ only in the last argument: 0 here and 1 for windowid
                // 26, so one controller serves both rank lists.
                if (null != kaifuController)
                {
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            kaifuController.SetLevelRankTitle((string)param["msg"], 0);
                            break;

                        case 1:
                            kaifuController.SetLevelRankPlayer((string)param["msg"], 0);
                            break;

                        case 2:
                            kaifuController.LingquSuccess();
                            break;
                    }
                }
                break;

            //战力排行
            case 26:
                if (null != kaifuController)
                {
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            kaifuController.SetLevelRankTitle((string)param["msg"], 1);
                            break;

                        case 1:
                            kaifuController.SetLevelRankPlayer((string)param["msg"], 1);
                            break;

                        case 2:
                            kaifuController.LingquSuccess();
                            break;
                    }
                }
                break;

            //公会排行
            case 27:
                if (null != kaifuController)
                {
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            kaifuController.SetGuildTimeData((string)param["msg"]);
                            break;

                        case 1:
                            kaifuController.SetGuildRankData((string)param["msg"]);
                            break;

                        case 2:
                            kaifuController.GuildLingqu((string)param["msg"]);
                            break;
                    }
                }
                break;

            //升阶排行
            case 28:
                if (null != kaifuController)
                {
                    // Windowids 28 to 31 share this layout and differ only in the number passed to
                    // SetUpLevelData: 1, 2, 3 and 4. For example, windowid 30 with talkid 1 calls
                    // SetUpLevelData(msg, 3). In all four, talkid 2 goes to GuildLingqu, the same
                    // call windowid 27 uses.
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            kaifuController.SetUpLevelTime((string)param["msg"]);
                            break;

                        case 1:
                            kaifuController.SetUpLevelData((string)param["msg"], 1);
                            break;

                        case 2:
                            kaifuController.GuildLingqu((string)param["msg"]);
                            break;
                    }
                }
                break;

            //强化排行
            case 29:
                if (null != kaifuController)
                {
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            kaifuController.SetUpLevelTime((string)param["msg"]);
                            break;

                        case 1:
                            kaifuController.SetUpLevelData((string)param["msg"],2);
                            break;

                        case 2:
                            kaifuController.GuildLingqu((string)param["msg"]);
                            break;
                    }
                }
                break;

            //装备排行
            case 30:
                if (null != kaifuController)
                {
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            kaifuController.SetUpLevelTime((string)param["msg"]);
                            break;

                        case 1:
                            kaifuController.SetUpLevelData((string)param["msg"], 3);
                            break;

                        case 2:
                            kaifuController.GuildLingqu((string)param["msg"]);
                            break;
                    }
                }
                break;

            //宝石排行
            case 31:
                if (null != kaifuController)
                {
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            kaifuController.SetUpLevelTime((string)param["msg"]);
                            break;

                        case 1:
                            kaifuController.SetUpLevelData((string)param["msg"], 4);
                            break;

                        case 2:
                            kaifuController.GuildLingqu((string)param["msg"]);
                            break;
                    }
                }
                break;

            //神器神甲
            case 32:
                if (null != shenqiPanel)
                {
                    ShenQiShenJia shenqi = shenqiPanel.GetComponent<ShenQiShenJia>();
                    if (null != shenqi)
                    {
                        // talkid 99 and 100 have their own handlers, as does 0. Every other value,
                        // including negatives, falls to default and goes to RightInit.
                        switch ((int)param["talkid"])
                        {
                            case 99:
                                shenqi.LoadAllTex((string)param["msg"]);
                                break;

                            case 100:
                                shenqi.Topinit((string)param["msg"]);
                                break;

                            case 0:
                                shenqi.LeftInit((string)param["msg"]);
                                break;

                            default:
                                shenqi.RightInit((string)param["msg"]);
                                break;
                        }
                    }
                }
                break;

            //基金
            case 33:

                if (jijinPanel!=null)
                {
                    JiJin jijin = jijinPanel.GetComponent<JiJin>();
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            jijin.SetDate((string)param["msg"]);
                            break;
                    }
                }
                break;

            //首冲活动
            case 34:
                if (null != shouchongPanel)
                {
                    ShouChong shouchong = shouchongPanel.GetComponent<ShouChong>();
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            shouchong.Init((string)param["msg"]);
                            break;

                        case 1:
                            shouchong.SetState((string)param["msg"]);
                            break;
                    }
                }
                break;

            //七米游侠
            case 35:
                if (null != kaifuController)
                {
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            kaifuController.SetQfylData((string)param["msg"]);
                            break;
                    }
                }
                break;

            //超值好礼
            case 36:
                if (null != chaozhiPanel)
                {
                    ChaoZhiHaoLi chaozhi = chaozhiPanel.GetComponent<ChaoZhiHaoLi>();
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            chaozhi.Init((string)param["msg"]);
                            break;
                    }
                }
                break;

            //充值奖励控制
            case 37:
                if (null != CzJlPanel)
                {
                    // Windowid 47 uses the same SevenDayCz component on CzJlPanel with different
                    // methods (SetData, SuccessLq), so the two windowids split the work of one
                    // panel.
                    SevenDayCz tmpcz = CzJlPanel.GetComponent<SevenDayCz>();
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            tmpcz.Gift((string)param["msg"]);
                            break;

                        case 1:
                            tmpcz.SetBT((string)param["msg"]);
                            break;
                    }
                }
                break;

            //黑市商人
            case 38:
                if (null != BMPPanel)
                {
                    ChongZhi tmpcz = BMPPanel.GetComponent<ChongZhi>();
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            tmpcz.Init((string)param["msg"]);
                            break;
                    }
                }
                break;

            //充值活动
            case 40:
                // Once rechargeActivity exists, talkid and msg go straight to Init. Before that,
                // the message is not passed to Init here but given, as the whole dictionary, to
                // loadAssetBundle with loadRECHARGEACTIVITY.
                if (null != rechargeActivity)
                {
                    rechargeActivity.Init((int)param["talkid"], (string)param["msg"]);
                }
                else
                {
                    PanelOut(true);
                    _BGController.center_x = 0;
                    _BGController.center_y = -7;
                    _BGController.width = 1113;
                    _BGController.height = 680;
                    _BGController.innerToTop = 133;
                    _BGController.innerBGLeftX = -535;
                    _BGController.innerBGTopY = 190;
                    _BGController.innerBGWidth = 1073;
                    _BGController.innerBGHeight = 608;
                    // SetInnerBG gets 70 for this panel, 12 for the offline panel and 0 for the
                    // toast panel; the mount panel does not call it.
                    _BGController.SetInnerBG(70);
                    _BGController.ShowBG(false, false, false, 0);
                    _BGController.ChangeInnerBG("1-8-BG_0");
                    JiaZai.SetActive(true);
                    SecPanel = true;
                    loadAssetBundle("rechargeActivity", loadRECHARGEACTIVITY, param);
                }
                break;

            //离线奖励
            case 41:
                switch ((int)param["talkid"])
                {
                    case 1:
                        // Only opens the panel; if it is already loaded this talkid does nothing.
                        // Unlike the other talkids here, it also skips the market check after this
                        // switch.
                        if ((null == offLinePanel))
                        {
                            PanelOut(true);
                            _BGController.center_x = 0;
                            _BGController.center_y = -10;
                            _BGController.width = 840;
                            _BGController.height = 660;
                            _BGController.innerToTop = 78;
                            _BGController.innerBGLeftX = -388;
                            _BGController.innerBGTopY = 228;
                            _BGController.innerBGWidth = 777;
                            _BGController.innerBGHeight = 552;
                            _BGController.SetInnerBG(12);
                            _BGController.ShowBG(false, false, false, 0);
                            _BGController.ChangeInnerBG("1-8-BG_0");
                            JiaZai.SetActive(true);
                            SecPanel = true;
                            loadAssetBundle("OfflinePanel", loadOFFLINE, param);
                        }
                        break;

                    //领取离线挂奖励
                    case 2:
                        // msg is split on '?' with empty entries removed, so it needs at least one
                        // non-empty part or claimParts[0] throws IndexOutOfRangeException. A first
                        // part of exactly "1" marks the claim as done.
                        string[] claimParts = ((string)param["msg"]).Split(new char[] { '?' }, StringSplitOptions.RemoveEmptyEntries);

                        if (claimParts[0] == "1")
                        {
                            // Resetting OffDeadTime to 0 makes the next talkid 3 message compute
                            // the remaining time afresh instead of keeping the stored value.
                            LittleMap.OffDeadTime = 0;
                            InterSource.Msgparam offLineMsg = new InterSource.Msgparam();
                            offLineMsg.msgType = (int) InterSource.ViewId.EVIEW_ID_UI_OFF_LINE_ADD_2_CHAT;
                            uiToui(offLineMsg);
                        }
                        break;

                    //离线奖励的信息
                    case 3:
                        // Expected shape: take the first '?' part, then its first ';' part, which
                        // must split on '#' into at least two parts, or the indexing throws
                        // IndexOutOfRangeException. For "2#7200;x?y" the parts are "2" and "7200".
                        // A part that does not parse as int leaves its variable at 0.
                        string[] info = ((string)param["msg"]).Split(new char[] { '?' }, StringSplitOptions.RemoveEmptyEntries);
                        int hours = 0;
                        int seconds = 0;
                        var offInfo = info[0].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        var offDaAndSec = offInfo[0].Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                        int.TryParse(offDaAndSec[0], out hours);
                        int.TryParse(offDaAndSec[1], out seconds);
                        // OffDeadTime acts as a latch. While it is 0, the server seconds minus
                        // mLoadtime become the new value, for example 7200 - 30 = 7170. Once it is
                        // nonzero, later messages keep it, because seconds is overwritten with the
                        // stored value. If the result is 0, the latch stays open and the next
                        // message recomputes.
                        if (LittleMap.OffDeadTime == 0)
                        {
                            seconds -= Global.mInterClient.mMainCharacter.mLoadtime;
                        }
                        else
                        {
                            seconds = LittleMap.OffDeadTime;
                        }

                        if (LittleMap.OffDeadTime == 0)
                        {
                            LittleMap.OffDeadTime = seconds;
                        }
                        break;

                }
                // Runs after every windowid 41 message except talkid 1, including talkids with no
                // case above. mGetSiHuo values 2 and 3 block it, so the market "init" request is
                // sent once until the state changes. Windowid 46 sets 3 while a retry is running
                // and 2 when retries stop.
                if ((int)param["talkid"] != 1)
                {
                    if (littleMap.mGetSiHuo != 2 && littleMap.mGetSiHuo != 3)
                    {
                        littleMap.mGetSiHuo = 2;
                        Global.mInterClient.IconTalk("marketer", string.Empty, "init");
                    }
                }
                break;

            //合成面板
            case 42:


                if (smelterPanel != null)
                {
                    Smelter tmpsmelter = smelterPanel.GetComponent<Smelter>();
                }
                break;

            //签到
            case 43:
                if (null != mSignIn)
                {
                    switch ((int)param["talkid"])
                    {
                        //领奖数据
                        case 0:
                            mSignIn.SetData((string)param["msg"]);
                            break;

                        //按钮状态
                        case 1:
                            mSignIn.ButtonState((string)param["msg"]);
                            break;
                    }
                }
                break;

            //交易豪礼
            case 44:
                if(null!=JYPanel)
                {
                    JYGift jyll = JYPanel.GetComponent<JYGift>();
                    switch ((int)param["talkid"])
                    {
                        //数据
                        case 0:
                            jyll.SetDate((string)param["msg"]);
                            break;

                        //按钮状态
                        case 1:
                            jyll.ButtonDate((string)param["msg"]);
                            break;
                    }
                }
                break;

            //坐骑系统界面
            case 45:

                // Loading happens only for talkid 0 with no panel. A talkid 0 after loading
                // matches no inner case, and talkids 1 to 4 before loading are dropped. This
                // opening skips SetInnerBG, and loadAssetBundle receives only the "msg" value
                // rather than the whole dictionary.
                if (MountPanel == null && (int)param["talkid"] == 0)
                {
                    if (null == MountPanel)
                    {
                        PanelOut(true);
                        _BGController.center_x = 0;
                        _BGController.center_y = -5;
                        _BGController.width = 1136;
                        _BGController.height = 700;
                        _BGController.innerToTop = 64;
                        _BGController.innerBGLeftX = -543;
                        _BGController.innerBGTopY = 281;
                        _BGController.innerBGWidth = 1086;
                        _BGController.innerBGHeight = 628;
                        _BGController.ShowBG(false, false, false, 0);
                        _BGController.ChangeInnerBG("1-8-BG_0");
                        JiaZai.SetActive(true);
                        SecPanel = true;
                        loadAssetBundle("MountPanel", loadMount, param["msg"]);
                    }
                }
                else if (MountPanel != null)
                {
                    // Actions go to the mount field, not to a component fetched from MountPanel
                    // here.
                    switch ((int)param["talkid"])
                    {
                        case 1:
                            mount.MountSetectButton((string)param["msg"]);
                            break;

                        case 2:
                            mount.Crit((string)param["msg"]);
                            break;

                        case 3:
                            mount.MountExpChange();
                            break;

                        case 4:
                            mount.MountLevelUp();
                            break;
                    }
                }
                break;

            //集市面板
            case 46:

                // talkid 0 is delivered only when the market panel is loaded, but talkid 10 and
                // talkid 1 below are handled whether or not it is.
                if (SIHUOPanel != null)
                {
                    SiHuo siHuo = SIHUOPanel.GetComponent<SiHuo>();
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            siHuo.SetDate((string)param["msg"]);
                            break;
                    }
                }

                //收到集市消息通知
                if ((int)param["talkid"] == 10)
                {
                    // Uses the first non-empty '?' part, so an empty or all-'?' msg throws
                    // IndexOutOfRangeException. A failed parse leaves 0, and 0 or any value below
                    // -1 matches neither branch and is ignored.
                    int marketCount = 0;
                    string countText = (string)param["msg"];
                    countText = countText.Split(new char[] { '?' }, StringSplitOptions.RemoveEmptyEntries)[0];
                    int.TryParse(countText, out marketCount);
                    // A positive number updates the market button count; -1 means the data was not
                    // ready, and a retry coroutine starts while the retry count is below 10,
                    // after which state 2 stops retrying.
                    if (marketCount > 0)
                    {
                        littleMap.SetSiHuoButton(marketCount);
                    }
                    else if (marketCount == -1)
                    {
                        if (littleMap.mGetSiHuoNum < 10)
                        {
                            littleMap.mGetSiHuo = 3;
                            // StartCoroutine with a string looks up the coroutine method named
                            // GetSiHuo on this MonoBehaviour. State 3 keeps the windowid 41 check
                            // from sending another init while the retry runs.
                            StartCoroutine("GetSiHuo");
                        }
                        else
                        {
                            littleMap.mGetSiHuo = 2;
                        }
                        // Counted on every -1 reply, including the one that gives up. Replies seen
                        // with counts 0 to 9 start retries, the eleventh -1 (count 10) sets state
                        // 2, and the count then reaches 11.
                        littleMap.mGetSiHuoNum++;
                    }
                }
                else if ((int)param["talkid"] == 1)
                {
                    // talkid 1 clears the market button count, and calls PanelOut(true) only if
                    // the market panel is the one currently shown.
                    littleMap.SetSiHuoButton(0);
                    if (UIPanelState == SIHUO && null != SIHUOPanel)
                    {
                        PanelOut(true);
                    }
                }
                break;

            //充值奖励
            case 47:
                if (null != CzJlPanel)
                {
                    SevenDayCz tmpcz = CzJlPanel.GetComponent<SevenDayCz>();
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            tmpcz.SetData((string)param["msg"]);
                            break;

                        case 1:
                            tmpcz.SuccessLq((string)param["msg"]);
                            break;
                    }
                }
                break;

            //打金活动
            case 48:
                switch ((int)param["talkid"])
                {
                    //数据
                    case 0:
                        // Every smelter action in windowids 48 to 51 needs smelterPanel; most also
                        // need the matching sub-panel field on its Smelter component. If either is
                        // missing, the message is dropped.
                        if (null != smelterPanel)
                        {
                            Smelter tmpsmelter = smelterPanel.GetComponent<Smelter>();
                            if (null != tmpsmelter.DJHCPanel)
                            {
                                tmpsmelter.DJHCPanel.GetComponent<HeCheng>().AllLuckInit((string)param["msg"]);
                            }
                        }
                        break;

                    //开奖
                    case 1:
                        if (null != smelterPanel)
                        {
                            Smelter tmpsmelter = smelterPanel.GetComponent<Smelter>();
                            if (null != tmpsmelter.DJHCPanel)
                            {
                                tmpsmelter.DJHCPanel.GetComponent<HeCheng>().HeChengResult((string)param["msg"]);
                            }
                        }
                        break;
                }
                break;

            //镶嵌拆除
            case 49:
                switch ((int)param["talkid"])
                {
                    //镶嵌
                    case 1:
                        if (null != smelterPanel)
                        {
                            Smelter tmpsmelter = smelterPanel.GetComponent<Smelter>();
                            if (null != tmpsmelter.BSXQPanel)
                            {
                                tmpsmelter.BSXQPanel.GetComponent<XiangQian>().InlaySuccess((string)param["msg"]);
                            }
                        }
                        break;

                    //拆除
                    case 2:
                        if (null != smelterPanel)
                        {
                            Smelter tmpsmelter = smelterPanel.GetComponent<Smelter>();
                            if (null != tmpsmelter.BSXQPanel)
                            {
                                tmpsmelter.BSXQPanel.GetComponent<XiangQian>().DigoutSuccess((string)param["msg"]);
                            }
                        }
                        break;
                }
                break;

            //装备强化
            case 50:
                switch ((int)param["talkid"])
                {
                    //获取强化信息
                    case 0:
                        if (null != smelterPanel)
                        {
                            Smelter tmpsmelter = smelterPanel.GetComponent<Smelter>();
                            if (null != tmpsmelter.ZBQHPanel)
                            {
                                tmpsmelter.ZBQHPanel.GetComponent<QiangHua>().GetNextLevelData((string)param["msg"]);
                            }
                        }
                        break;

                    //成功或冻结
                    case 1:
                        if (null != smelterPanel)
                        {
                            Smelter tmpsmelter = smelterPanel.GetComponent<Smelter>();
                            if (null != tmpsmelter.ZBQHPanel)
                            {
                                tmpsmelter.ZBQHPanel.GetComponent<QiangHua>().QHResult((string)param["msg"]);
                            }
                        }
                        break;

                    //获取当前等级ID
                    case 10:
                        if (null != smelterPanel)
                        {
                            Smelter tmpsmelter = smelterPanel.GetComponent<Smelter>();
                            if (null != tmpsmelter.ZBQHPanel)
                            {
                                tmpsmelter.ZBQHPanel.GetComponent<QiangHua>().GetCurEquipData((string)param["msg"]);
                            }
                        }
                        break;

                    //打开强化面板
                    case 200:
                        if (null != smelterPanel)
                        {
                            Smelter tmpsmelter = smelterPanel.GetComponent<Smelter>();
                            // The level string is stored on the Smelter before OpenQiangHua runs,
                            // and this talkid needs only smelterPanel, not ZBQHPanel.
                            tmpsmelter.QiangHuaLevel = (string)param["msg"];
                            tmpsmelter.OpenQiangHua();
                        }
                        break;
                }
                break;

            //装备摆炼
            case 51:
                switch ((int)param["talkid"])
                {
                    //获取摆炼信息
                    case 0:
                        if (null != smelterPanel)
                        {
                            Smelter tmpsmelter = smelterPanel.GetComponent<Smelter>();
                            // As with talkid 200 of windowid 50, the data is stored before
                            // OpenBoLi is called, and no sub-panel is required.
                            tmpsmelter.BoLiDate = (string)param["msg"];
                            tmpsmelter.OpenBoLi();
                        }
                        break;

                    //获取读条信息
                    case 1:
                        if (null != smelterPanel)
                        {
                            Smelter tmpsmelter = smelterPanel.GetComponent<Smelter>();
                            if (null != tmpsmelter.ZBBLPanel)
                            {
                                tmpsmelter.ZBBLPanel.GetComponent<BoLi>().BoLiResult((string)param["msg"]);
                            }
                        }
                        break;

                    //获取洗炼信息
                    case 100:
                        if (null != smelterPanel)
                        {
                            Smelter tmpsmelter = smelterPanel.GetComponent<Smelter>();
                            if (null != tmpsmelter.ZBXLPanel)
                            {
                                // talkid 100 reaches the XiLian component on ZBXLPanel rather than
                                // the BoLi component used by talkid 1.
                                tmpsmelter.ZBXLPanel.GetComponent<XiLian>().RecData((string)param["msg"]);
                            }
                        }
                        break;
                }
                break;

            //八卦阵
            case 52:
                // No talkid is read. The indexer still requires a "msg" key; only a null value
                // takes the logging branch.
                var msgValue = param["msg"];
                if (msgValue != null)
                {
                    string msgText = (string)msgValue;
                    if (eightDiagramsPanel != null)
                    {
                        var message = eightDiagramsPanel.GetComponent<EightDiagramsMsg>();
                        if (message != null)
                        {
                            message.SendMsg(msgText);
                        }
                    }
                    // Runs whether or not the panel or its component exists, after the panel has
                    // been given the text, so EightDiagramsNotification sees every non-null
                    // message.
                    EightDiagramsNotification.ParseMsg(msgText);
                }
                else
                {
                    Debug.Log("Could not get msg from server about eight diagrams!");
                }
                break;

            //皇权争霸
            case 53:
                if (impHegemonyPanel != null)
                {
                    ImperialHegemony imperialHegemony = impHegemonyPanel.GetComponent<ImperialHegemony>();
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            imperialHegemony.UpdateMainUI((string)param["msg"]);
                            break;
                    }
                }
                break;

            //聚宝盆面板
            case 54:
                //聚宝盆
                if (null != bonusPanel)
                {
                    TreasureDig treasureDig = bonusPanel.GetComponent<TreasureDig>();
                    switch ((int)param["talkid"])
                    {
                        //开启聚宝盆
                        case 0:
                            treasureDig.GetData((string)param["msg"]);
                            break;
                        //获得单次探宝积分奖励
                        case 1:
                            treasureDig.GetOneData((string)param["msg"]);
                            break;
                        //获得十次探宝积分奖励
                        case 2:
                            treasureDig.GetTenData((string)param["msg"]);
                            break;
                    }
                }

                //聚宝盆物品
                if (null != BonusItemPanel)
                {
                    // This block runs after the one above regardless of its outcome. Its talkids
                    // 10 and 11 do not overlap with 0 to 2, so one message reaches at most one of
                    // the two components.
                    TreasureItem treasureItem = BonusItemPanel.GetComponent<TreasureItem>();
                    switch ((int)param["talkid"])
                    {
                        //开启速度时间刷新
                        case 10:
                            treasureItem.GetVersion((string)param["msg"]);
                            break;

                        //获取是否需要刷新
                        case 11:
                            treasureItem.GetNetData((string)param["msg"]);
                            break;
                    }
                }
                break;

            //Boss系统
            case 55:
                // BossState is keyed by the talkid written as a decimal string, so talkid 7
                // matches key "7". Only a msg containing '?' is considered, and its text before
                // the first '?' is the new state.
                foreach (var key in BossState.Keys)
                {
                    if (((int)param["talkid"]).ToString() == key && ((string)param["msg"]).Contains("?"))
                    {
                        string stateText = ((string)param["msg"]).Split('?')[0];
                        switch (stateText)
                        {
                            //0:VIP开启1：刷新
                            case "0":
                                // A move from "1" to "0" lowers RCHDCount by one and refreshes the
                                // effect. A "0" arriving while the state is already "0" does not
                                // change the count.
                                if(BossState[key]=="1")
                                {
                                    RCHDCount--;
                                    SetRCHDEffect();
                                }
                                // Written on every "0", adding the key the first time, so
                                // CheckBossState holds false for this key afterwards.
                                if (CheckBossState.ContainsKey(key))
                                {
                                    CheckBossState[key] = false;
                                }
                                else
                                {
                                    CheckBossState.Add(key, false);
                                }
                                BossState[key] = "0";
                                break;

                            case "1":
                                // Only a "0" to "1" move raises RCHDCount, so the count changes
                                // once per transition. For example, the sequence "1", "1", "0"
                                // from state "0" gives +1, no change, then -1. A stored value
                                // other than "0" blocks this branch.
                                if (BossState[key] == "0")
                                {
                                    BossState[key] = "1";
                                    RCHDCount++;
                                    SetRCHDEffect();
                                }
                                break;
                        }
                        // Only one key can equal the talkid string, so the loop stops at the
                        // match, which also ends the enumeration of BossState.Keys right after
                        // BossState was written. State text other than "0" or "1" changes nothing.
                        break;
                    }
                }

                if (null != BOSSPanel)
                {
                    var boss = BOSSPanel.GetComponent<TesewanfaPanel>();
                    switch ((int)param["talkid"])
                    {
                        //获取boss刷新信息
                        case 0:
                            boss.LoadBossUpdateTime((string)param["msg"]);
                            break;
                        default:
                            // Any talkid other than 0 names one boss, and only the text before the
                            // first ':' is passed, so "12:30" gives "12". A msg without ':' is
                            // passed whole, since Split then returns the original string as the
                            // only element.
                            string[] timeParts = ((string)param["msg"]).Split(':');
                            boss.SetBossUpdateTime(timeParts[0],(int)param["talkid"]);
                            break;
                    }
                }
                break;

            //福利其他
            case 56:
                if (null != fuliPanel)
                {
                    // Unlike windowid 22, these actions do not check the Fuli State.
                    Fuli fuli = fuliPanel.GetComponent<Fuli>();
                    switch ((int)param["talkid"])
                    {
                        //在线
                        case 0:
                            fuli.OnLineData((string)param["msg"]);
                            break;

                        //在线按钮
                        case 1:
                            fuli.SetOnLineButton((string)param["msg"]);
                            break;
                    }
                }
                break;

            //坐骑活动
            case 57:
                if (null != kaifuController)
                {
                    // Same three-way layout as windowid 25, but using the mount rank methods with
                    // 0 as the last argument.
                    switch ((int)param["talkid"])
                    {
                        case 0:
                            Debug.Log("mount rank title");
                            kaifuController.SetMountRankTitle((string)param["msg"], 0);
                            break;

                        case 1:
                            kaifuController.SetMountRankPlayer((string)param["msg"], 0);
                            break;

                        case 2:
                            kaifuController.LingquSuccess();
                            break;
                    }
                }
                break;

            //约战排行榜谁击杀
            case 2000:
                // Stored with no talkid check. A missing "msg" key throws, and a null value is
                // stored as null.
                WhoKillMe = (string)param["msg"];
                break;

        }
    }

    /// <summary>
    /// Recomputes VIPTIME only while it is positive and the client and main character exist. Ticks
    /// are 100 ns units, so dividing by 10,000,000 gives whole seconds since LoginTime, which must
    /// also be in UTC ticks for the difference to be elapsed time.
    /// </summary>
    private void UpdateVIPTime()
    {
        if (VIPTIME > 0 && null != Global.mInterClient && null != Global.mInterClient.mMainCharacter)
        {
            Timenow = System.DateTime.Now.ToUniversalTime().Ticks;//当前时间
            // Example: VIPTIMELIMIT 3600, 600 s since login and mLoadtime 20 give 3600 - 600 - 20
            // = 2980 seconds left.
            VIPTIME = VIPTIMELIMIT - (int)((Timenow - LoginTime) / 10000000) - Global.mInterClient.mMainCharacter.mLoadtime;
            if (VIPTIME < 1)
            {
                // VIP info is requested for the main character's current mVip, which requires the
                // character to be an InterGhost or the cast throws. The decrement leaves VIPTIME
                // at -1 or below, so the VIPTIME > 0 guard skips later calls and the request is
                // sent once per countdown.
                Global.mInterClient.GetVipinfo(((InterGhost)Global.mInterClient.mMainCharacter).mVip);
                VIPTIME--;
            }
        }
    }

    /// <summary>
    /// 掉线处理
    /// </summary>
    private void DisconnectNet()
    {
        // When the camera size change flag is set, LoginController.startChange is cleared and the
        // UI camera's orthographic size is set back to 1. This happens before either branch below.
        if (DisplayMap.ChangeCameraSize)
        {
            LoginController.startChange = false;
            UICamera.mainCamera.orthographicSize = 1;
        }

        // With no DisplayMap target, the client is routed to the create-new-character view; with a
        // target, mConnectState becomes 5 and the reconnect prompt is shown.
        if (DisplayMap.mTarget == null)
        {
            InterSource.Msgparam createCharMsg = new InterSource.Msgparam();
            createCharMsg.msgType = (int)InterSource.ViewId.EVIEW_ID_PANEL_CREATE_NEW_CHAR;
            uiToui(createCharMsg);
        }
        else
        {
            DisplayMap.mConnectState = 5;
            ShowConnectAgainTips();
        }
    }

}
