/*
 * Loader callbacks, each taking a loaded prefab and a parameter, that create one UI panel, attach
 * it to a container (BGController, Windows, Login, mPopupParent or mSettingTran), reset its local
 * scale and position, set its depth and pass the parameter to the panel's own component. Most
 * in-game loaders run only while UIPanelState still names their panel, their open flag is set and
 * their panel field is null, so a late or repeated call creates nothing. The login-flow loaders
 * close the other login-flow panels before opening their own and drive loadController, which
 * loadLoading creates. loadNoNetworkTips sets mBgState before sending a BGPANEL message through
 * uiToui, and loadBgPanel reads that state.
 */
using UnityEngine;
using System.Collections.Generic;
using InterSource;
using System;
using Object = UnityEngine.Object;

public partial class UIMsgReceive :  MonoBehaviour 
{ 
    /// <summary>
    /// Runs only if UIPanelState is still TEAM, the team flag is set and no team panel exists; if
    /// the state has changed by the time this callback runs, the prefab is dropped and nothing is
    /// created. The Team component is filled by setInfoData and then setStaData.
    /// </summary>
    private void loadTEAM(Object prefab, object param)
    {
        if (UIPanelState == TEAM && TeamopenFlag && teamPanel == null)
        {
            // The field is assigned at once, so the null check turns away any second call while
            // this panel exists.
            teamPanel = (GameObject)GameObject.Instantiate(prefab);
            Global.UIOpenSound();
            // Changing Transform.parent keeps the world transform, so local scale and position are
            // forced straight after to place the panel at its parent's origin at unit scale.
            teamPanel.transform.parent = this.BGController.transform;
            teamPanel.transform.localScale = Vector3.one;
            teamPanel.transform.localPosition = Vector3.zero;
            JiaZai.SetActive(false);

            Team _Team = teamPanel.GetComponent<Team>();
            _Team.setInfoData();
            _Team.setStaData();
        }
    }
    
    /// <summary>
    /// Has no UIPanelState check, so the invite can open over whatever panel is showing; only its
    /// flag and field guard it. The parameter reaches TeamInvite.setData unchanged.
    /// </summary>
    private void loadTEAMINVITE(Object prefab, object param)
    {
        if (TeamInviteopenFlag && teaminvitePanel == null)
        {
            teaminvitePanel = (GameObject)GameObject.Instantiate(prefab);
            teaminvitePanel.transform.parent = Windows.transform;
            teaminvitePanel.transform.localScale = Vector3.one;
            teaminvitePanel.transform.localPosition = Vector3.zero;
            JiaZai.SetActive(false);
            
            SetDepth(teaminvitePanel, 35, 0);
            
            TeamInvite _TeamInvite = teaminvitePanel.GetComponent<TeamInvite>();
            _TeamInvite.setData(param);
        }
    }
    
    /// <summary>
    /// Same pattern as the invite loader: no panel-state check, Windows parent, depth (35, 0), and
    /// the raw parameter goes to TeamReq.setData.
    /// </summary>
    private void loadTEAMREQ(Object prefab, object param)
    {
        if (TeamReqopenFlag && teamreqPanel == null)
        {
            teamreqPanel = (GameObject)GameObject.Instantiate(prefab);
            teamreqPanel.transform.parent = Windows.transform;
            teamreqPanel.transform.localScale = Vector3.one;
            teamreqPanel.transform.localPosition = Vector3.zero;
            JiaZai.SetActive(false);
            
            SetDepth(teamreqPanel, 35, 0);
            
            TeamReq _TeamReq = teamreqPanel.GetComponent<TeamReq>();
            _TeamReq.setData(param);
        }
    }
    
    /// <summary>
    /// The parameter must be a Dictionary&lt;object, object&gt; holding a string under "msg" and a
    /// boxed uint under "srcid"; a missing key throws KeyNotFoundException, and a boxed int under
    /// "srcid" throws InvalidCastException when unboxed to uint.
    /// </summary>
    private void loadTOAST(Object prefab, object param)
    {
        if (UIPanelState == TOAST && ToastopenFlag && toastPanel == null)
        {
            toastPanel = (GameObject)GameObject.Instantiate(prefab);
            Global.UIOpenSound();
            toastPanel.transform.parent = this.BGController.transform;
            toastPanel.transform.localScale = Vector3.one;
            // Unlike the other BGController panels in this file, the toast sits 16.5 units below
            // the origin.
            toastPanel.transform.localPosition = new Vector3(0, -16.5f, 0);
            JiaZai.SetActive(false);
            SetDepth(toastPanel, 11, 0);
            
            Dictionary<object, object> toastData = (Dictionary<object, object>)param;
            Toast _Toast = toastPanel.GetComponent<Toast>();
            _Toast.setData((string)toastData["msg"], (uint)toastData["srcid"]);
        }
    }
    
    /// <summary>
    /// Parented under Windows rather than BGController, and JiaZai is left as it is. The receiver
    /// is handed to Mall before OpenMall, and the parameter is passed last through
    /// RecieveCommmessage.
    /// </summary>
    private void loadMALL(Object prefab, object param)
    {
        if (UIPanelState == MALL && MallopenFlag && mallPanel == null)
        {
            mallPanel = (GameObject)GameObject.Instantiate(prefab);
            Global.UIOpenSound();
            mallPanel.transform.parent = Windows.transform;
            mallPanel.transform.localScale = Vector3.one;
            mallPanel.transform.localPosition = Vector3.zero;
            SetDepth(mallPanel, 11, 0);
            
            Mall _Mall = mallPanel.GetComponent<Mall>();
            _Mall.SetUIMsgRec(this);
            _Mall.OpenMall();
            _Mall.RecieveCommmessage(param);
        }
    }
    
    /// <summary>
    /// Gated on the INTENSIFY panel state. The parameter must be a Msgparam, and its param field,
    /// cast to int, becomes AutoOpenState; JiaZai is hidden only after the component is set.
    /// </summary>
    private void loadSmelter(Object prefab, object param)
    {
        if (UIPanelState == INTENSIFY && SmelteropenFlag && smelterPanel == null)
        {
            smelterPanel = (GameObject)GameObject.Instantiate(prefab);
            Global.UIOpenSound();

            smelterPanel.transform.parent = this.BGController.transform;
            smelterPanel.transform.localScale = Vector3.one;
            smelterPanel.transform.localPosition = new Vector3(0, -20, 0);
            
            Smelter _Smelter = smelterPanel.GetComponent<Smelter>();
            _Smelter.AutoOpenState = (int)((Msgparam)param).param;
            
            JiaZai.SetActive(false);
        }
    }

    /// <summary>
    /// Only creates and places the panel: the parameter is not used, no depth is set and JiaZai is
    /// not touched.
    /// </summary>
    private void loadSmelterTips(Object prefab, object param)
    {
        if (UIPanelState == SMELTERTIPS && SmelterTipsFlag && smelterTipsPanel == null)
        {
            smelterTipsPanel = (GameObject)GameObject.Instantiate(prefab);
            Global.UIOpenSound();
            smelterTipsPanel.transform.parent = Windows.transform;
            smelterTipsPanel.transform.localScale = Vector3.one;
            smelterTipsPanel.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Before the panel is created, the target's movement stops, the auto-path flags are cleared
    /// and the current auto-fight state is kept in FightStateInGuild. Open hotkeys are closed and
    /// HotKeyStateInGuild is set, except when the parameter is "LeaveFB", which leaves the hotkeys
    /// as they are.
    /// </summary>
    private void loadGuildTips(Object prefab, object param)
    {
        if (UIPanelState == GUILDTIPS && GuildTipsFlag && guildTipsPanel == null)
        {
            // DisplayMap.mTarget must be non-null here, or StopMove throws NullReferenceException.
            DisplayMap.mTarget.StopMove();
            DisplayMap.mIsCrossAuto = false;
            DisplayMap.mStartFindTarget = false;
            FightStateInGuild = DisplayMap.mAutoFightState;
            if(mHotKey.OpenHotkey&&(string)param!="LeaveFB")
            {
                HotKeyStateInGuild=true;
                mHotKey.OpenHotkey=false;
            }
            // Hides any new-function notice while a guide tip is up, and skips this when no
            // instance exists.
            if(NewFunctionNoticeController.Instance!=null)
            {
                NewFunctionNoticeController.Instance.Hide();
            }
            guildTipsPanel = (GameObject)GameObject.Instantiate(prefab);
            guildTipsPanel.transform.parent = Windows.transform;
            guildTipsPanel.transform.localScale = Vector3.one;
            guildTipsPanel.transform.localPosition = Vector3.zero;
            
            SetDepth(guildTipsPanel, 55, 0);
                    
            GuildTips _GuildTips = guildTipsPanel.GetComponent<GuildTips>();

            // Each known key renames the object to the key plus "Tips" and sets the matching
            // GuildType; for example, "QiangHua" gives the name "QiangHuaTips" and QiangHuaGuild.
            // An unknown string matches no case, so the instance keeps Unity's "(Clone)" name and
            // whatever mType the prefab holds.
            switch ((string)param)
            {
                case "SignIn":
                    guildTipsPanel.name = "SignInTips";
                    _GuildTips.mType = GuildTips.GuildType.SignInGuild;
                    break;
                case "QiangHua":
                    guildTipsPanel.name = "QiangHuaTips";
                    _GuildTips.mType = GuildTips.GuildType.QiangHuaGuild;
                    break;
                case "OneKeySell":
                    guildTipsPanel.name = "OneKeySellTips";
                    _GuildTips.mType = GuildTips.GuildType.OneKeySell;
                    break;
                case "LevelGift":
                    guildTipsPanel.name = "LevelGiftTips";
                    _GuildTips.mType = GuildTips.GuildType.LevelGift;
                    break;
                case "OnLineGift":
                    guildTipsPanel.name = "OnLineGiftTips";
                    _GuildTips.mType = GuildTips.GuildType.OnLineGift;
                    break;
                case "LeaveFB":
                    guildTipsPanel.name = "LeaveFBTips";
                    _GuildTips.mType = GuildTips.GuildType.LeaveFB;
                    break;
                case "OpenGuild":
                    guildTipsPanel.name = "OpenGuildTips";
                    _GuildTips.mType = GuildTips.GuildType.OpenGuild;
                    break;
                case "OpenSkill":
                    guildTipsPanel.name = "OpenSkillTips";
                    _GuildTips.mType = GuildTips.GuildType.OpenSkill;
                    break;
            }
            // References are handed over after mType is chosen, so the component has its type,
            // this receiver and the XML parser together.
            _GuildTips._UIMsgReceive = this;
            _GuildTips._XmlDataParse = _xmlDataParse;
        }
    }
    
    /// <summary>
    /// No local position is set, so the panel keeps the position Unity computes when it is
    /// reparented. The parameter is passed as a string with true.
    /// </summary>
    private void loadActivityTips(Object prefab, object param)
    {
        if (ActTipsopenFlag && activityTipsPanel == null)
        {
            activityTipsPanel = (GameObject)GameObject.Instantiate(prefab);
            activityTipsPanel.transform.parent = Windows.transform;
            activityTipsPanel.transform.localScale = Vector3.one;
            SetDepth(activityTipsPanel, 25, 0);
            
            ActivityTips _ActivityTips = activityTipsPanel.GetComponent<ActivityTips>();
            _ActivityTips.AddAcitivityTips((string)param, true);
        }
    }

    private void loadActivateTips(Object prefab, object param)
    {
        if (AcvaTipsopenFlag && activateTipsPanel == null)
        {
            activateTipsPanel = (GameObject)GameObject.Instantiate(prefab);
            activateTipsPanel.transform.parent = Windows.transform;
            activateTipsPanel.transform.localScale = Vector3.one;

            // Placed relative to the screen anchors: x is rightAnchor's x minus 365 and y is
            // DownAnchor's y plus 450; for example, anchors at x 640 and y -360 give (275, 90).
            activateTipsPanel.transform.localPosition = new Vector3(rightAnchor.transform.localPosition.x - 365, DownAnchor.transform.localPosition.y + 450, 0);
            
            ActivateTips _ActivateTips = activateTipsPanel.GetComponent<ActivateTips>();
            _ActivateTips.GetSkillActive(param);
        }
    }

    /// <summary>
    /// Shown 175 units below the Windows origin, with no depth set; the raw parameter goes to
    /// ShowEquipTips.
    /// </summary>
    private void loadEquipTips(Object prefab, object param)
    {
        if (EquipTipsopenFlag && equipTipsPanel == null)
        {
            equipTipsPanel = (GameObject)GameObject.Instantiate(prefab);
            equipTipsPanel.transform.parent = Windows.transform;
            equipTipsPanel.transform.localScale = Vector3.one;
            equipTipsPanel.transform.localPosition = new Vector3(0, -175, 0);
            
            EquipTips _EquipTips = equipTipsPanel.GetComponent<EquipTips>();
            _EquipTips.ShowEquipTips(param);
        }
    }
    
    private void loadChangItemTips(Object prefab, object param)
    {
        if (ChangTipsopenFlag && changItemTipsPanel == null)
        {
            changItemTipsPanel = (GameObject)GameObject.Instantiate(prefab);
            changItemTipsPanel.transform.parent = Windows.transform;
            SetDepth(changItemTipsPanel, 15, 0);
            changItemTipsPanel.transform.localScale = Vector3.one;
            
            // Same anchor offsets as the VIP alert (right minus 395, down plus 160), so the two
            // tips appear at the same spot.
            changItemTipsPanel.transform.localPosition = new Vector3(rightAnchor.transform.localPosition.x - 395, DownAnchor.transform.localPosition.y + 160, 0);
            
            ChangItemTips _ChangItemTips = changItemTipsPanel.GetComponent<ChangItemTips>();
            // The receiver is set before AddChangItemTip, so the tip has its back reference when
            // it gets its data.
            _ChangItemTips._UIMsgReceive = this;
            _ChangItemTips.AddChangItemTip(param);
        }
    }
    
    /// <summary>
    /// The parameter is not used here; the alert pops in, as described below.
    /// </summary>
    private void loadVipAlertTips(Object prefab, object param)
    {
        if (VipAlertFlag && vipalertPanel == null)
        {
            vipalertPanel = (GameObject)GameObject.Instantiate(prefab);
            vipalertPanel.transform.parent = Windows.transform;
            SetDepth(vipalertPanel, 35, 0);
            // Starts at 1% size, and iTween scales it to 1 over 0.3 s with linear easing in local
            // space, which makes it pop in.
            vipalertPanel.transform.localScale = new Vector3(0.01f, 0.01f, 1);
            vipalertPanel.transform.localPosition = new Vector3(rightAnchor.transform.localPosition.x - 395, DownAnchor.transform.localPosition.y + 160, 0);
            iTween.ScaleTo(vipalertPanel, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));  
            
            VIPAlert _VIPAlert = vipalertPanel.GetComponent<VIPAlert>();
        }
    }
    
    /// <summary>
    /// Parented to Windows' parent rather than Windows, with depth (80, 1), the highest set in this
    /// file. It is created at 0.001 scale, and nothing in this method scales it up.
    /// </summary>
    private void loadHDTSTips(Object prefab, object param)
    {
        if (HdtsFlag && hdtsPanel == null)
        {
            hdtsPanel = (GameObject)GameObject.Instantiate(prefab);
            hdtsPanel.transform.parent = Windows.transform.parent;
            SetDepth(hdtsPanel, 80, 1);
            hdtsPanel.transform.localScale = new Vector3(0.001f, 0.001f, 1);
            hdtsPanel.transform.localPosition = Vector3.zero;
            
            HDTS _HDTS = hdtsPanel.GetComponent<HDTS>();
            // The receiver, XML parser and level-up sound are set before SetDate, which then gets
            // the string parameter and HDTSSeed.
            _HDTS.mUIMsg = this;
            _HDTS._Xml = _xmlDataParse;
            _HDTS._LevelUpHDTSSound = _LevelUpHDTSSound;
            _HDTS.SetDate((string)param,HDTSSeed) ;
        }
    }
    
    /// <summary>
    /// Has no panel-state check and does not use the parameter.
    /// </summary>
    void loadZhuangShengSuccessTip(Object prefab, object param)
    {
        if (ZhuanShengSuccessFlag && ZhuanshengSuccessTip == null)
        {
            ZhuanshengSuccessTip = (GameObject)GameObject.Instantiate(prefab);
            
            // The instance's local position is read before reparenting and written back after, so
            // the prefab's own offset applies relative to Windows instead of being recomputed to
            // keep the world position.
            Vector3 savedPosition = ZhuanshengSuccessTip.transform.localPosition;
            ZhuanshengSuccessTip.transform.parent = Windows.transform;
            ZhuanshengSuccessTip.transform.localScale = Vector3.one;
            ZhuanshengSuccessTip.transform.localPosition = savedPosition;
        }
    }
    
    /// <summary>
    /// Has no null guard on a panel field: every call adds a tip, and the list keeps at most two.
    /// Trace: with an empty list, the new tip sits at the base and the count becomes 1. On a second
    /// call, that tip moves 73 up and a new one sits at the base, making 2. On a third call, the
    /// oldest is destroyed, the remaining one moves up and a new one is added, so the count is 2
    /// again.
    /// </summary>
    private void loadTaskTips(Object prefab, object param)
    {
        if (TaskTipsopenFlag)
        {
            // Base slot: x 0 and y at DownAnchor's y plus 186; for example, DownAnchor at y -320
            // gives a base of -134, and the older tip moves to -61.
            Vector3 movevec = new Vector3(0, DownAnchor.transform.localPosition.y + 186, 0);
            
            if (mTSTIPSList.Count > 1)
            {
                //直接删掉第一个
                Destroy(mTSTIPSList[0]);
                // mTSTIPSList and mTSTIPSPositionList are parallel, so they must lose index 0
                // together or their entries stop matching.
                mTSTIPSList.RemoveAt(0);
                mTSTIPSPositionList.RemoveAt(0);
            }
            
            if (mTSTIPSList.Count > 0)
            {
                //将每个TaskTips往上移一格
                    iTween.MoveTo(mTSTIPSList[0].gameObject, iTween.Hash("position", new Vector3(movevec.x, movevec.y + 73, movevec.z), "time", 0.6f, "EaseType", iTween.EaseType.easeOutQuart, "islocal", true));
            }

            GameObject go = (GameObject)GameObject.Instantiate(prefab);
            if (IsDie)
            {
                // While IsDie, the tip is put on layer 12.
                go.layer = 12;
            }
            
            // Tips go under mPopupParent, not Windows, so they are not affected by the Windows
            // panels above.
            go.transform.parent = mPopupParent.transform;
            go.transform.localPosition = movevec;
            go.transform.localScale = Vector3.one;
            TaskTips _TaskTips = go.GetComponent<TaskTips>();
            _TaskTips.AddTaskTips(param);
            // Records the base position where the tip was placed, not where a later tween moves
            // it.
            mTSTIPSPositionList.Add(go.transform.localPosition);
            mTSTIPSList.Add(go);
        }
    }
    
    /// <summary>
    /// If DisplayMap.ChangeCameraSize is set, LoginController.startChange is cleared and the UI
    /// camera's orthographic size is set to DisplayMap.UICameraSize before the panel opens.
    /// </summary>
    private void loadChat(Object prefab, object param)
    {
        if (UIPanelState == CHAT && ChatopneFlag && chatPanel == null)
        {
            if (DisplayMap.ChangeCameraSize)
            {
                LoginController.startChange=false;
                UICamera.mainCamera.orthographicSize = DisplayMap.UICameraSize;
            }

            chatPanel = (GameObject)GameObject.Instantiate(prefab);
            Global.UIOpenSound();
            chatPanel.transform.parent = Windows.transform;
            chatPanel.transform.localScale = Vector3.one;
            chatPanel.transform.localPosition = Vector3.zero;
            
            JiaZai.SetActive(false);
            
            Chat _Chat = chatPanel.GetComponent<Chat>();

            // The parameter is cast to string before the branch, so a non-string parameter throws
            // even on the default path.
            var msg = (string)param;
            // isChatPersonal takes precedence over isShowEquip. Each flag is cleared when used, so
            // the next open without a flag falls through to the default call,
            // SelectTalkChanel(true, empty).
            if (isChatPersonal)
            {
                isChatPersonal = false;
                _Chat.SelectTalkChanel(false, msg);
            }
            else if (isShowEquip)
            {
                isShowEquip = false;
                _Chat.ShowItem(msg);
            }
            else
            {
                _Chat.SelectTalkChanel(true , string.Empty);
            }
           
        }
    }
    
    private void loadSpriteTower(Object prefab, object param)
    {
        if (UIPanelState == SPRITETOWER && SpriteToweropenFlag && spriteTowerPanel == null)
        {
            spriteTowerPanel = (GameObject)GameObject.Instantiate(prefab);
            Global.UIOpenSound();
            spriteTowerPanel.transform.parent = _BGController.transform;
            spriteTowerPanel.transform.localScale = Vector3.one;
            spriteTowerPanel.transform.localPosition = Vector3.zero;
            
            JiaZai.SetActive(false);

            // The parameter is read with "as", so a non-dictionary gives null and the lookup below
            // throws NullReferenceException. The arguments go srcid first and msg second, the
            // reverse of the toast order.
            var towerData = param as Dictionary<object, object>;
            
            SpriteTower _SpriteTower = spriteTowerPanel.GetComponent<SpriteTower>();
            _SpriteTower.ShowSpriteTower((uint)towerData["srcid"], (string)towerData["msg"]);
        }
    }
    
    /// <summary>
    /// Plain open under _BGController: plays the open sound and hides JiaZai, but passes no data.
    /// </summary>
    private void loadNpcMap(Object prefab, object param)
    {
        if (UIPanelState == NPCMAPPANEL && NpcMapopenFlag && npcMapPanel == null)
        {
            npcMapPanel = (GameObject)GameObject.Instantiate(prefab);
            Global.UIOpenSound();
            npcMapPanel.transform.parent = _BGController.transform;
            npcMapPanel.transform.localScale = Vector3.one;
            npcMapPanel.transform.localPosition = Vector3.zero;
            
            JiaZai.SetActive(false);
        }
    }
    
    /// <summary>
    /// Plain open, with the panel parented under mSettingTran instead of a window container.
    /// </summary>
    private void loadHookPanel(Object prefab, object param)
    {
        if (UIPanelState == HOOKPANEL && HookopenFlag && hookPanel == null)
        {
            hookPanel = (GameObject)GameObject.Instantiate(prefab);
            Global.UIOpenSound();
            hookPanel.transform.parent = mSettingTran;
            hookPanel.transform.localScale = Vector3.one;
            hookPanel.transform.localPosition = Vector3.zero;
            
            JiaZai.SetActive(false);
        }
    }
    
    /// <summary>
    /// Plain open under Windows, without the open sound that the other plain loaders play.
    /// </summary>
    private void loadGiftPanel(Object prefab, object param)
    {
        if (UIPanelState == GIFTPANEL && GiftopenFlag && giftPanel == null)
        {
            giftPanel = (GameObject)GameObject.Instantiate(prefab);
            giftPanel.transform.parent = Windows.transform;
            giftPanel.transform.localScale = Vector3.one;
            giftPanel.transform.localPosition = Vector3.zero;
            
            JiaZai.SetActive(false);
        }
    }
    
    /// <summary>
    /// Loads the clip from the Resources path "Audio/10300" only on the first call and caches it in
    /// _DengLuSound._10300. If the AudioSource is already playing, it is stopped before
    /// PlaySound(10300), so the sound starts again from the start.
    /// </summary>
    private void PlayDengLuSound()
    {
        if (_DengLuSound._10300 == null)
        {
            _DengLuSound._10300 = Resources.Load("Audio/10300", typeof(AudioClip)) as AudioClip;
        }
        
        if (_DengLuSound.GetComponent<AudioSource>().isPlaying)
        {
            _DengLuSound.GetComponent<AudioSource>().Stop();
        }
        _DengLuSound.PlaySound(10300);
    } 
    
    /// <summary>
    /// Has no open-flag guard and closes no other login panels. It is parented under Login with
    /// depth (51, 0) and gets this receiver.
    /// </summary>
    private void AiFengloginPanel(Object prefab,object param)
    {
        if(aifengloginPanel == null)
        {
            aifengloginPanel = (GameObject)GameObject.Instantiate(prefab);
            aifengloginPanel.transform.parent = Login.transform;
            aifengloginPanel.transform.localScale = Vector3.one;
            aifengloginPanel.transform.localPosition = Vector3.zero;
            SetDepth(aifengloginPanel,51,0);
            aifengloginPanel.GetComponent<aifengloginPanel>()._UIMsgReceive=this;
        }
    }
    
    /// <summary>
    /// Created hidden, then mBgState decides what follows. STATE_LOGIN with no login panel opens
    /// the login UI and sets mBgState to -1, which matches no case. STATE_SELECTCHAR leaves the
    /// background hidden. STATE_NONETWORKTIPS, set by loadNoNetworkTips, shows it.
    /// </summary>
    private void loadBgPanel(Object prefab, object param)
    {
        if (bgPanel == null)
        {
            bgPanel = (GameObject)GameObject.Instantiate(prefab);
            bgPanel.transform.parent = Login.transform;
            bgPanel.transform.localScale = Vector3.one;
            bgPanel.transform.localPosition = Vector3.zero;
            _tenLoopSound.GetComponent<AudioSource>().Stop();
            SetDepth(bgPanel, 25, 1);
            bgPanel.SetActive(false);

            switch (mBgState)
            {
                case BgState.STATE_LOGIN:
                    if (loginPanel == null)
                    {
                        OpenLoginUI(LOGINPANEL, null);
                        mBgState = -1;
                    }
                    break;
                case BgState.STATE_SELECTCHAR:
                    break;
                case BgState.STATE_NONETWORKTIPS:
                    bgPanel.SetActive(true);
                    break;
                    
            }
        }
    }

    /// <summary>
    /// Closes create-character, select-character, reconnect, no-network and select-server panels if
    /// they exist, and hides the background. It requests the Loading bundle with loadLoading as the
    /// callback when no loading panel exists, then opens login, stops the loop sound, plays the
    /// login sound and schedules the bulletin.
    /// </summary>
    private void loadLogin(Object prefab, object param)
    {
        if (loginPanel == null)
        {
            if (createCharacterPanel != null)
            {
                ClosePanel(CREATECHAR, true);
            }
            if (selectCharacterPanel != null)
            {
                ClosePanel(SELECTCHAR, true);
            }

            if (connectAgainTipsPanel != null)
            {
                ClosePanel(CONNECTAGAINTIPS, true);
            }

            if (noNetworkTipsPanel != null)
            {
                ClosePanel(NONETWORKTIPS, true);
            }

            if (selectServerPanel != null)
            {
                ClosePanel(SELECTSERV, true);
            }

            if (bgPanel != null)
            {
                bgPanel.SetActive(false);
            }

            if (loadingPanel == null)
            {
                loadAssetBundle("Loading", loadLoading, null);
            }

            // The loadController null check covers the case where the Loading panel has not been
            // created yet. The bar is shown only when returning to login from the game.
            if (createCharacterPanel == null && selectCharacterPanel == null)
                if (mIsGameBack && mBackState == BackStateFromGame.BACK_STATE_LOGIN && loadController != null)
                {
                    //只有退出游戏的时候，才要求LoadingPanel隐藏且进度条显示。
                    //一般进登陆界面，是Hide与进度条都隐藏。
                    loadController.Hide = true;
                    ShowLoadingBar(1, 50);
                }

            loginPanel = (GameObject)GameObject.Instantiate(prefab);
            loginPanel.transform.parent = Login.transform;
            loginPanel.transform.localScale = Vector3.one;
            loginPanel.transform.localPosition = Vector3.zero;
            
            SetDepth(loginPanel, 40, 1);
            
            _tenLoopSound.GetComponent<AudioSource>().Stop();
            PlayDengLuSound();
            // If the loading panel exists and is active, the bulletin waits LoginLoadingTime plus
            // 1 second (for example, 2 gives 3 s); otherwise it waits 0.25 s.
            float delayTime = 0f;
            if(loadingPanel != null && loadingPanel.activeSelf)
            {
               delayTime = LoginLoadingTime+ 1f; 
            }else
            {
                delayTime =0.25f;
            }
            // Invoke finds the method by its name string, so renaming ShowBullentin without
            // changing this string stops the call from running, with no compile error.
            Invoke("ShowBullentin", delayTime);
        }
    }

    /// <summary>
    /// Runs after the delay set in loadLogin. If DisplayMap.mTarget exists by then, the bulletin is
    /// skipped; otherwise GetBullentin(true) is called.
    /// </summary>
    void ShowBullentin()
    {
        if (DisplayMap.mTarget != null)
            return ;
        _LoginController.GetBullentin(true);
    }
    
    /// <summary>
    /// Closes login, create-character, reconnect, no-network and select-server panels, and hides
    /// the background, before opening select-character.
    /// </summary>
    private void loadSelectChar(Object prefab, object param)
    {
        if (selectCharacterPanel == null)
        {
            if (loginPanel != null)
            {
                ClosePanel(LOGINPANEL, true);
            }

            if (createCharacterPanel != null)
            {
                ClosePanel(CREATECHAR, true);
            }

            if (connectAgainTipsPanel != null)
            {
                ClosePanel(CONNECTAGAINTIPS, true);
            }

            if (noNetworkTipsPanel != null)
            {
                ClosePanel(NONETWORKTIPS, true);
            }

            if (selectServerPanel != null)
            {
                ClosePanel(SELECTSERV, true);
            }

            if (bgPanel != null)
            {
                bgPanel.SetActive(false);
            }

            // Used with no null check, unlike loadLogin, so loadController must already exist from
            // loadLoading when this runs.
            loadController.Hide = true;

            ShowLoadingBar(1, 43);
            selectCharacterPanel = (GameObject)GameObject.Instantiate(prefab);
            selectCharacterPanel.transform.parent = Login.transform;
            selectCharacterPanel.transform.localScale = Vector3.one;
            selectCharacterPanel.transform.localPosition = Vector3.zero;
            
            // Select and create share depth 33. Each closes the other before opening,
            // so they are never both up.
            SetDepth(selectCharacterPanel, 33, 1);
            
            _tenLoopSound.GetComponent<AudioSource>().Stop();
            
            PlayDengLuSound();
        }
    }
    
    /// <summary>
    /// Mirrors loadSelectChar, but closes select-character instead of create-character and passes
    /// 46 to ShowLoadingBar.
    /// </summary>
    private void loadCreatChar(Object prefab, object param)
    {
        if (createCharacterPanel == null)
        {
            if (loginPanel != null)
            {
                ClosePanel(LOGINPANEL, true);
            }

            if (selectCharacterPanel != null)
            {
                ClosePanel(SELECTCHAR, true);
            }

            if (connectAgainTipsPanel != null)
            {
                ClosePanel(CONNECTAGAINTIPS, true);
            }

            if (noNetworkTipsPanel != null)
            {
                ClosePanel(NONETWORKTIPS, true);
            }

            if (selectServerPanel != null)
            {
                ClosePanel(SELECTSERV, true);
            }

            if (bgPanel != null)
            {
                bgPanel.SetActive(false);
            }
            
            loadController.Hide = true;

            ShowLoadingBar(1, 46);
            createCharacterPanel = (GameObject)GameObject.Instantiate(prefab);
            createCharacterPanel.transform.parent = Login.transform;
            createCharacterPanel.transform.localScale = Vector3.one;
            createCharacterPanel.transform.localPosition = Vector3.zero;
            
            SetDepth(createCharacterPanel, 33, 1);
            
            _tenLoopSound.GetComponent<AudioSource>().Stop();
            
            PlayDengLuSound();
        }
    }
    
    private void loadRegister(Object prefab, object param)
    {

    }
    
    /// <summary>
    /// Closes no other panels, so the server list opens over the current login screen at depth (50,
    /// 1).
    /// </summary>
    private void loadSelectServ(Object prefab, object param)
    {
        if (selectServerPanel == null)
        {
            selectServerPanel = (GameObject)GameObject.Instantiate(prefab);
            selectServerPanel.transform.parent = Login.transform;
            selectServerPanel.transform.localScale = Vector3.one;
            selectServerPanel.transform.localPosition = Vector3.zero;
            
            SetDepth(selectServerPanel, 50, 1);
        }
    }
    
    /// <summary>
    /// Caches the LoadingPanel component in loadController, which the character and login loaders
    /// then use. mBackState then chooses the cleanup: LOGIN runs CleanLoginData, SELECTCHAR runs
    /// CleanSelectCharData, and CONNECTAGAIN cleans nothing.
    /// </summary>
    private void loadLoading(Object prefab, object param)
    {
        if (loadingPanel == null)
        {
            loadingPanel = (GameObject)GameObject.Instantiate(prefab);
            // The instance is renamed to "Loading", replacing the "(Clone)" name Unity gives
            // instances.
            loadingPanel.name = "Loading";
            loadingPanel.transform.parent = Login.transform;
            loadingPanel.transform.localScale = Vector3.one;
            loadingPanel.transform.localPosition = Vector3.zero;
            _tenLoopSound.GetComponent<AudioSource>().Stop();
            SetDepth(loadingPanel, 20, 1);
            loadController = loadingPanel.GetComponent<LoadingPanel>();
            loadController.mType = LoadingPanel.MyType.LoadingPanel;
            loadController._uiMsgRce = this;

            switch (mBackState)
            {
                case BackStateFromGame.BACK_STATE_LOGIN:
                    {
                        CleanLoginData();
                    }
                    break;
                case BackStateFromGame.BACK_STATE_SELECTCHAR:
                    {
                        CleanSelectCharData();
                    }
                    break;
                case BackStateFromGame.BACK_STATE_CONNECTAGAIN:
                    break;
            }
            
        }
    }
    
    /// <summary>
    /// Closes login, select-character, register, select-server, create-character and reconnect
    /// panels, shows the background, hides the loading panel and turns off the login controller's
    /// network check before the tip opens.
    /// </summary>
    private void loadNoNetworkTips(Object prefab, object param)
    {
        if (noNetworkTipsPanel == null)
        {
            if (loginPanel != null)
            {
                ClosePanel(LOGINPANEL, true);
            }

            if (selectCharacterPanel != null)
            {
                ClosePanel(SELECTCHAR, true);
            }

            if (registerPanel != null)
            {
                ClosePanel(REGISTER, true);
            }

            if (selectServerPanel != null)
            {
                ClosePanel(SELECTSERV, true);
            }

            if (createCharacterPanel != null)
            {
                ClosePanel(CREATECHAR, true);
            }

            if (connectAgainTipsPanel != null)
            {
                ClosePanel(CONNECTAGAINTIPS, true);
            }

            if (bgPanel != null)
            {
                bgPanel.SetActive(true);
            }

            if (loadingPanel != null)
            {
                loadingPanel.SetActive(false);
            }

            noNetworkTipsPanel = (GameObject)GameObject.Instantiate(prefab);
            noNetworkTipsPanel.transform.parent = Login.transform;
            noNetworkTipsPanel.transform.localScale = Vector3.one;
            noNetworkTipsPanel.transform.localPosition = Vector3.zero;
            _tenLoopSound.GetComponent<AudioSource>().Stop();
            
            SetDepth(noNetworkTipsPanel, 34, 1);
            
            _LoginController.mCheckNet = false;
            // mBgState is set before the BGPANEL message is sent, so if that message leads to
            // loadBgPanel, its switch finds STATE_NONETWORKTIPS and shows the background.
            mBgState = BgState.STATE_NONETWORKTIPS;


            InterSource.Msgparam msg = new InterSource.Msgparam();
            msg.msgType = UIMsgType.BGPANEL;
            uiToui(msg);
        }
    }
}
