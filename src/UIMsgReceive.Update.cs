/*
 * Drains a shared queue of interface events once per frame and routes each one by its integer
 * msgType to the login and character flow, chat, mail, guild, team, activity, equipment, VIP and
 * timer panels. Other code fills the queue, which is locked only while counting, peeking and
 * dequeuing, so the handlers themselves run without holding it. Each Msgparam carries an untyped
 * param whose expected runtime type differs per case, so a payload of the wrong type usually
 * throws from its cast. Many handlers first check that the target panel GameObject exists and
 * otherwise drop the update. Several read or write shared state on DisplayMap, Global.mInterClient
 * and this class's VIP, activity and mail fields, and some build new Msgparam values and pass them
 * to uiToui.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using InterMsg;
using InterMsg;

public partial class UIMsgReceive : MonoBehaviour {

    /// <summary>
    /// Runs once per frame. It works through every queued interface event, then returns. Each
    /// message is peeked under the lock, handled outside it, and only dequeued after its handler
    /// returns, so producers are never blocked by panel work. If a handler throws, that message is
    /// still removed and Update exits; the next frame goes on with the messages behind it.
    /// </summary>
    void Update()
	{
        #region VIP另算VIP时间
        //VIP另算VIP时间
        UpdateVIPTime();
        #endregion

        // Snapshot of the queue length. It is read under the lock and used as the loop condition,
        // so a frame with an empty queue skips the loop without locking again.
        int count = 0;
        lock (queue)            //判断是否有消息
        {
            count = queue.Count;
        }

        // The count is refreshed only in the finally block after a dequeue, so messages added
        // while earlier ones were being handled keep the loop running.
        while (count > 0)
        {
            // Declared outside the lock so the peeked message stays usable after the lock is
            // released for the handler.
            InterSource.Msgparam msgparam;
            lock (queue)
            {
                // Re-checks under the lock, because the snapshot can be stale if something else
                // emptied the queue. This break leaves the while loop, not a switch.
                if(queue.Count == 0)
                {
                    break;
                }
                // Peek leaves the message at the head, so it stays visible in the queue until the
                // finally block removes it. The queue holds plain objects, so each entry is cast
                // back to Msgparam here.
                msgparam = (InterSource.Msgparam)queue.Peek(); //只取不出
            }

            try
            {
            // Every break inside a case below only leaves this switch. The finally block still
            // runs, and the message is still dequeued.
            switch(msgparam.msgType)
            {
            case((int)InterSource.InterSourceList.uitouimsgtype.EVENT_CONNECT)://网络连接请求
            {
                    // For this message type the only action is DisconnectNet.
                    DisconnectNet();
            }break;
            case((int)InterSource.InterSourceList.uitouimsgtype.DESTORY_CONNECT)://断开网络连接
            {
                    // The param must be a boxed int, or the unboxing cast throws. Status 0
                    // reconnects through the login controller, and every other value disconnects.
                    int status = (int)msgparam.param;
                    switch (status)
                    {
                        case 0:
                            {
                                _LoginController.Connect();
                            }
                            break;
                        default:
                            {
                                DisconnectNet();
                            }
                            break;
                    }
            }break;
            case((int)InterSource.InterSourceList.uitouimsgtype.LOGON)://登录有消息回复
            {
                    // Successful logins go on to list characters. Five error codes share one
                    // generic failure tip, and a full server gets its own tip. Any other code
                    // shows no tip.
                    switch((int)msgparam.param)
                    {
                        case(int)InterSource.InterSourceList.LoginMessage.LOGIN_SUCESS:
							
							
							
							_LoginController.ListCharacter();

                            break;
						case (int)InterSource.InterSourceList.LoginMessage.LOGIN_ILLEGAL_VERSION:
						case (int)InterSource.InterSourceList.LoginMessage.LOGIN_OSNAME_ERROR:
						case (int)InterSource.InterSourceList.LoginMessage.LOGIN_IMEI_ERROR:
						case (int)InterSource.InterSourceList.LoginMessage.LOGIN_DATA_ERROR:
						case (int)InterSource.InterSourceList.LoginMessage.LOGIN_VER_ERROR:
							{
								// The same tip text is used for all five error codes, so the
								// specific reason is not shown to the user.
								_LoginController.tipsText.text = "登陆失败，请稍后再试！";
								_LoginController.mAuthenTips.SetActive(true);
							}
							break;
						case (int)InterSource.InterSourceList.LoginMessage.SERVER_FULL:       //服务器人数满
                            {
                                _LoginController.mServerFullTips.SetActive(true);
                            }
                            break;
                    }
                    // Runs for every non-success code, including those that matched no case above,
                    // so the login panel's effect is closed whenever login did not succeed.
                    if ((int)msgparam.param != (int)InterSource.InterSourceList.LoginMessage.LOGIN_SUCESS)
                    {
                        if (loginPanel != null)
                        {
                            loginPanel.GetComponent<Login>().CloseTeXiao();
                        }
                    }
            }break;
            case((int)InterSource.InterSourceList.uitouimsgtype.CONNECT)://网络连接成功
            {
                // Cleared before the early exit below, so the net check flag is reset even when
                // the no-network tips panel is showing.
                _LoginController.mCheckNet = false;
                if (noNetworkTipsPanel != null)
                {
                    // Leaves the switch while the no-network tips panel exists, so the connect
                    // state, retry counter and character screen are left unchanged for this
                    // message.
                    break;
                }
 
                // A successful connection resets the connect state and the reconnect counter. The
                // ENTER success branch also resets both.
                DisplayMap.mConnectState = 0;
                mConnectAgainTime = 0;
                // With auto-login set, the game is started directly. Otherwise the scene is
                // cleared and a character screen is chosen.
                if (DisplayMap.mIsAutoLogin == true)
                {
                    _LoginController.StartGame();
                }
                else
                {
                    // Unity SendMessage calls the method named "InitObjBegin" on
                    // Global.mGameReceive's GameObject, before the scene is cleared.
                    Global.mGameReceive.SendMessage("InitObjBegin");
                    
                    //清除一下场景内容
                    InterSource.Msgparam clearsenec = new InterSource.Msgparam();
                    clearsenec.msgType = (int)InterSource.InterSourceList.unetouitype.CLEAR_MAP;                             
                    uiToui(clearsenec);

                    //显示选择角色界面
                    InterSource.Msgparam selectcharacter = new InterSource.Msgparam();
                    // The choice depends on the cached character list. For example, a list with 0
                    // entries leads to SHOW_CREATECHAR, and one with 2 entries leads to
                    // SHOW_SELECTCHAR.
                    if (Global.mInterClient.mCharList.Count > 0)
                    {
                        selectcharacter.msgType = (int)InterSource.InterSourceList.uitouimsgtype.SHOW_SELECTCHAR;
                    }
                    else
                    {
                        selectcharacter.msgType = (int)InterSource.InterSourceList.uitouimsgtype.SHOW_CREATECHAR;
                    }
                    selectcharacter.param = null;
                    uiToui(selectcharacter);

                    // Stopping by name before starting by name keeps one string-started
                    // GetNetMedal_WingEnableLevel coroutine running. This is skipped once
                    // mMedal_WingConfirm is true.
                    if (!mMedal_WingConfirm)
                    {
                        StopCoroutine("GetNetMedal_WingEnableLevel");
                        StartCoroutine("GetNetMedal_WingEnableLevel");
                    }
                }
            }break;
            case((int)InterSource.InterSourceList.uitouimsgtype.DELETE_CHAR)://删除角色返回消息
            {
                    // The delete result can only be shown on the select-character panel. When that
                    // panel is gone, the result is dropped and the message is still dequeued.
                    SelectCharacter selectcharacterscript = null;
                    if (selectCharacterPanel != null)
                    {
                        selectcharacterscript = selectCharacterPanel.GetComponent<SelectCharacter>();
                    }
                    else
                    {
                        break;
                    }
                    // The param is unboxed as an int. Any code other than DELETE_SUCESS is
                    // reported as a failed delete.
                    int status = (int)msgparam.param;
                    switch (status)
                    {
                        case (int)InterSource.InterSourceList.DeleteMessage.DELETE_SUCESS:
                            {
                                selectcharacterscript.SuccessDelete();
                            }
                            break;
                        default:
                            {
                                selectcharacterscript.FailedDelete();
                            }
                            break;
                    }
                }
                break;
            case((int)InterSource.InterSourceList.uitouimsgtype.CREATE_CHAR)://创建角色消息
            {
                    CreateCharacter createcharacterscript = null;
                    if (createCharacterPanel != null)
                    {
                        createcharacterscript = createCharacterPanel.GetComponent<CreateCharacter>();
                    }
                    else
                    {
                        break;
                    }
                    // The payload must be a Dictionary<string, object> with a boxed int under
                    // "result". A successful result also needs a string under "resname". A missing
                    // key throws KeyNotFoundException.
                    Dictionary<string, object> status = (Dictionary<string, object>)msgparam.param;
                    int state = (int)status["result"];
                    switch (state)
                    {
                        case (int)InterSource.InterSourceList.OperatorResultMsg.SUCESS:
                            {
                                createcharacterscript.SuccessCreate((string)status["resname"]);
                            }
                            break;
                        default:
                            {
                                // The raw result code is handed to the panel so it can tell
                                // failure kinds apart.
                                createcharacterscript.FailCreate((int)status["result"]);
                            }
                            break;
                    }
            }break;
            case((int)InterSource.InterSourceList.uitouimsgtype.SESSION_CLOSED)://踢人下线消息
            {
                // The client goes back to login first. SessionClosed then runs as a coroutine with
                // the untyped param, so its work can continue over later frames.
                BackToLogin(true);
                StartCoroutine(SessionClosed(msgparam.param));
            }break;
            case((int)InterSource.InterSourceList.uitouimsgtype.ENTER)://进入游戏信息
            {
                    // The param is unboxed as an int. ENTER_SUCESS tears down the pre-game panels,
                    // CONNECT_AGAIN shows the reconnect tips, and any other code returns to login.
                    switch ((int)msgparam.param)
                    {
                        case (int)InterSource.InterSourceList.EnterGame.ENTER_SUCESS:
                            {
                                if (loginPanel != null)
                                {
                                    // Each pre-game panel is closed only if its field is non-null,
                                    // so this block works whichever of the login, create, select,
                                    // reconnect, no-network, server or background panels happen to
                                    // be open.
                                    ClosePanel(LOGINPANEL, true);
                                }
                                if (createCharacterPanel != null)
                                {
                                    ClosePanel(CREATECHAR, true);
                                }
                                if (selectCharacterPanel != null)
                                {
                                    ClosePanel(SELECTCHAR, true);
                                }
                                if(connectAgainTipsPanel != null )
                                {
                                    ClosePanel(CONNECTAGAINTIPS, true);
                                }
                                if (noNetworkTipsPanel != null)
                                {
                                    ClosePanel(NONETWORKTIPS, true);
                                }

                                //关闭选择区服界面
                                if (selectServerPanel != null)
                                {
                                    ClosePanel(SELECTSERV, true);
                                }

								if (bgPanel != null)
								{
									ClosePanel(BGPANEL, true);
								}
                                // Sets the depth of JiaZai with the values 550 and 0. Their
                                // meaning lies inside SetDepth.
                                SetDepth(JiaZai, 550, 0);
                                // Called with two empty strings and the current Global.isChild
                                // flag.
                                Global.mInterClient.UpdateChinaLimit(string.Empty, string.Empty, Global.isChild);
                                DisplayMap.mConnectState = 0;
                                mConnectAgainTime = 0;
                                //清除一下场景内容
                                InterSource.Msgparam clearsenec = new InterSource.Msgparam();
                                clearsenec.msgType = (int)InterSource.InterSourceList.unetouitype.CLEAR_MAP;
                                // A CLEAR_MAP message is sent through uiToui, the same step the
                                // non-auto-login connect path takes before the character screen.
                                uiToui(clearsenec);

                                // StopCoroutine with a name only stops a coroutine that was
                                // started with that same name string.
                                StopCoroutine("GetSiHuo");
                                _LoginController.mBullentinDataList.Clear();
                                // Unity's Invoke calls setnotify by name after a delay of 0.5
                                // seconds, not in this frame.
                                Invoke("setnotify",0.5f);
                                // CheckOffLine and loadTesewanfaXml are started by name, so they
                                // can later be stopped by the same names.
                                StartCoroutine("CheckOffLine");
                                StartCoroutine("loadTesewanfaXml");
                                GetRCHDData();
                                mShortcutBar.InitFunction();
                                break;
                            }
                        case (int)InterSource.InterSourceList.EnterGame.CONNECT_AGAIN:
                            {
                                Debug.Log("ENTER_GAME_ERROR : " + (int)msgparam.param);
                                // Before the reconnect tips are shown, the connect state is set to
                                // 5. Other code reads DisplayMap.mConnectState and decides what
                                // the value means.
                                DisplayMap.mConnectState = 5;
                                ShowConnectAgainTips();
                            }
                            break;
                        default:
                            {
                                Debug.Log("ENTER_GAME_ERROR : " + (int)msgparam.param);
                                // Unlike CONNECT_AGAIN, every other entry code abandons the
                                // session and goes back to login.
                                BackToLogin(true);
                            }
                            break;
                    }
            }break;
            case((int)InterSource.InterSourceList.uitouimsgtype.CHINA_LIMIT):
                {
                    ProcessChinaLimit(msgparam.param);
                }
                break;
            case((int)InterSource.InterSourceList.uitouimsgtype.SHOW_RANKING_PANELl)://显示排行
            {
                Dictionary<object, object> rankingData = (Dictionary<object, object>)msgparam.param;
            }break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.VIP_TIME):
            {
                Dictionary<object, object> tAvaTarArr = (Dictionary<object, object>)msgparam.param;

                // UTC ticks are 100-nanosecond units. LoginTime must hold ticks on the same UTC
                // basis for the difference below to mean anything.
                Timenow = System.DateTime.Now.ToUniversalTime().Ticks;

                // The "level" entry must be a boxed int. It is stored as the VIP time limit in
                // seconds, which the subtraction below depends on.
                VIPTIMELIMIT = (int)tAvaTarArr["level"];

                // Dividing by 10,000,000 turns ticks into whole seconds, truncating. For example,
                // a limit of 3600, 600 s elapsed since login and mLoadtime 100 give 3600 - 600 -
                // 100 = 2900.
                VIPTIME = VIPTIMELIMIT - (int)((Timenow - LoginTime) / 10000000) - Global.mInterClient.mMainCharacter.mLoadtime;

                if (VIPPanel != null)
                {
                    VIP viptime = VIPPanel.GetComponent<VIP>();
                    viptime.setTime(VIPTIME);
                }

                // A positive remainder hides the VIP button effect. A result of 0 or below shows
                // it again.
                if (VIPTIME > 0)
                {
                    _DisplayGround._LeftTopController.VipButtonEffecObj.SetActive(false);
                }
                else
                {
                    _DisplayGround._LeftTopController.VipButtonEffecObj.SetActive(true);
                }

                //VIP状态改变，刷新自己名字颜色
                if (DisplayMap.mTarget != null)
                {
                    // If no ghost matches the target, the colour stays at 0 and the name is still
                    // redrawn with the new VIP flag.
                    int nameColor = 0;
                    bool isVip = VIPTIME > 0 ? true : false;
                    // The lock is taken on the ghost dictionary itself, so this enumeration does
                    // not overlap code that holds the same lock. The loop stops at the first ghost
                    // whose mID equals the target's mParam.
                    lock (Global.mInterClient.mMap.mGhosts)
                    {
                        foreach (InterGhost ghost in Global.mInterClient.mMap.mGhosts.Values)
                        {
                            if (ghost.mID == DisplayMap.mTarget.mParam)
                            {
                                nameColor = ghost.mNameColor;
                                break;
                            }
                        }
                    }
                    DisplayMap.mTarget.SetName(DisplayMap.mTarget.mName, nameColor, isVip);
                }
            }break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.VIP_DRAW):
            {
                Dictionary<object, object> tAvaTarArr = (Dictionary<object, object>)msgparam.param;

                // The "draw" entry must be a boxed int. It is cached in VIPDRAWSTATUS even when
                // the VIP panel is closed.
                VIPDRAWSTATUS = (int)tAvaTarArr["draw"];

                if (VIPPanel != null)
                {
                    VIP vipdrawstatus = VIPPanel.GetComponent<VIP>();

                    vipdrawstatus.setDrawStatus(VIPDRAWSTATUS);
                }
            }break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.VIP_LEVEL):
            {
                Dictionary<object, object> tAvaTarArr = (Dictionary<object, object>)msgparam.param;

                Timenow = System.DateTime.Now.ToUniversalTime().Ticks;

                VIPTIMELIMIT = (int)tAvaTarArr["level"];

                // Same remaining-seconds formula as VIP_TIME. This case refreshes the ghost name
                // first and does not toggle the VIP button effect.
                VIPTIME = VIPTIMELIMIT - (int)((Timenow - LoginTime) / 10000000) - Global.mInterClient.mMainCharacter.mLoadtime;

                DisplayMap.SetGhostName(Global.mInterClient.mMainCharacter, DisplayMap.mTarget);

                if (VIPPanel != null)
                {
                    VIP viptime = VIPPanel.GetComponent<VIP>();
                    viptime.setTime(VIPTIME);
                }
                //VIP状态改变，刷新自己名字颜色
                if (DisplayMap.mTarget != null)
                {
                    int nameColor = 0;
                    bool isVip = VIPTIME > 0 ? true : false;
                    // Same lookup as in VIP_TIME: the first ghost whose mID matches the target's
                    // mParam supplies the name colour, and the default is 0.
                    lock (Global.mInterClient.mMap.mGhosts)
                    {
                        foreach (InterGhost ghost in Global.mInterClient.mMap.mGhosts.Values)
                        {
                            if (ghost.mID == DisplayMap.mTarget.mParam)
                            {
                                nameColor = ghost.mNameColor;
                                break;
                            }
                        }
                    }
                    DisplayMap.mTarget.SetName(DisplayMap.mTarget.mName, nameColor, isVip);
                }
            }break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.VIP_REWARD):
                {
                    Dictionary<object, object> tAvaTarArr = (Dictionary<object, object>)msgparam.param;

                }break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.OPEN_RANKING_PANEL)://下载排行信息
			{
                      if (rankingPanel != null)
                      {
                          // Ranking data is passed through untyped. When the ranking panel is
                          // closed, it is discarded.
                          rankingPanel.GetComponent<Ranking>().setData(msgparam.param);
                      }                    
            }break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.OPEN_FRIENDS_PANEL):
                {
                    if (friendsPanel != null)
                    {
                        Friends friend = friendsPanel.GetComponent<Friends>();
                        // The friends panel's data is cleared before setInitData, so the list is
                        // rebuilt rather than added to. This message has no payload of its own.
                        friend.clearData();
                        friend.setInitData();
                    }
                } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.USER_TEAM_INFO)://下载队伍信息
                {
                    // Team data is reloaded through _xmlDataParse only when the task button's
                    // sprite name is "an2" and the team button's is "an1". The team panel is
                    // refreshed separately whenever it exists.
                    if (_xmlDataParse.TaskButtonBG.spriteName == "an2" && _xmlDataParse.TeamButtonBG.spriteName == "an1")
                    {
                        _xmlDataParse.GetTeamInfo();
                    }
                    if (teamPanel != null)
                    {
                        teamPanel.GetComponent<Team>().setInfoData();
                    }
                } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.USER_TEAM_STA)://下载队伍信息
                {
                    // Same sprite-name condition as USER_TEAM_INFO, but this case reloads the
                    // status data and calls setStaData.
                    if (_xmlDataParse.TaskButtonBG.spriteName == "an2" && _xmlDataParse.TeamButtonBG.spriteName == "an1")
                    {
                        _xmlDataParse.GetTeamData();
                    }
                    if (teamPanel != null)
                    {
                        teamPanel.GetComponent<Team>().setStaData();
                    }
                } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.OPEN_TEAMREQ_PANEL)://下载队伍请求
                {
                    // With no saved "group" preference, nothing happens. A value of 1 opens the
                    // request panel unless one is already open, and any other value shows an alert
                    // that the request was refused.
                    if (PlayerPrefs.HasKey("group"))
                    {
                        int group = PlayerPrefs.GetInt("group");
                        if (group == 1)
                        {
                            if (teamreqPanel == null)
                            {
                                SecPanel = false;
                                // SecPanel is cleared before each loadAssetBundle call in this
                                // method. The param is handed through as the bundle callback's
                                // data.
                                loadAssetBundle("TeamReqPanel", loadTEAMREQ, msgparam.param);
                            }
                        }
                        else
                        {
                            // For requests the param is a plain string and is cast straight into
                            // the alert text.
                            Global.Alert("已拒绝" + (string)msgparam.param + " 加入队伍");
                        }
                    }                    
                } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.OPEN_TEAMINVITE_PANEL)://下载队伍请求
                {
                    if (PlayerPrefs.HasKey("group"))
                    {
                        int group = PlayerPrefs.GetInt("group");
                        if (group == 1)
                        {
                            if (teaminvitePanel == null)
                            {
                                SecPanel = false;
                                // For invitations the param is a dictionary. It is passed whole to
                                // the panel loader, and only the reject branch below reads its
                                // "leader_name" entry.
                                loadAssetBundle("TeamInvitePanel", loadTEAMINVITE, msgparam.param);
                            }
                        }
                        else
                        {
                            Dictionary<object, object> dict = (Dictionary<object, object>)msgparam.param;
                            Global.Alert("已拒绝加入" + (string)dict["leader_name"] + " 的队伍");
                        }
                    }                    
                } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_GUILD_LIST)://公会列表
            {
                if (guildPanel != null)
                {
                    Guild guild = guildPanel.GetComponent<Guild>();
                    // The guild list sub-panel is refreshed only when both the guild panel and its
                    // GuildList child exist.
                    if (guild.GuildList != null)
                    {
                        guild.GuildList.GetComponent<GuildList>().setGuildListData();
                    }
                }
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.PETITIONED_LIST): //已退盟列表
            {
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_GUILD)://个人公会信息
            {
                if (guildPanel != null)
                {
                    Guild guild = guildPanel.GetComponent<Guild>();
                    if (guild.MyGuild != null)
                    {
                        // The personal guild view is filled from the main character's guild name,
                        // not from the message param.
                        guild.MyGuild.GetComponent<MyGuild>().mguildsetdata(Global.mInterClient.mMainCharacter.mGuildName);
                    }
                }
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.UPDATE_GUILDLIST)://公会等级
            {
                if (guildPanel != null)
                {
                    Guild guild = guildPanel.GetComponent<Guild>();
                    if (guild.MyGuild != null)
                    {
                        // After the guild view is reset, the ghost name of DisplayMap.mTarget is
                        // redrawn, provided the target exists.
                        guild.MyGuild.GetComponent<MyGuild>().mguildresetdata(Global.mInterClient.mMainCharacter.mGuildName);
                    }
                }

                if (DisplayMap.mTarget != null)
                {
                    DisplayMap.SetGhostName(Global.mInterClient.mMainCharacter, DisplayMap.mTarget);
                }
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_GUILD_MEMBER)://公会成员
            {
                if (guildPanel != null)
                {
                    Guild guild = guildPanel.GetComponent<Guild>();

                    // The member list and the join-request list are refreshed independently, each
                    // only when its child object exists, and both use the main character's guild
                    // name.
                    if (guild.GuildMember != null)
                    {
                        guild.GuildMember.GetComponent<GuildMember>().setMemberData(Global.mInterClient.mMainCharacter.mGuildName);
                    }

                    if (guild.ReqGuildList != null)
                    {
                        guild.ReqGuildList.GetComponent<ReqGuildList>().reqsetdata(Global.mInterClient.mMainCharacter.mGuildName);
                    }
                }
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_NPCSHOP)://npc商店
            {
                // The cast throws if the param is not this exact dictionary type. A null param
                // passes the cast, and the shop is then not opened.
                Dictionary<object, InterMsg.InterGoods> npcshop = (Dictionary<object, InterMsg.InterGoods>)msgparam.param;
                if (npcshop != null)
                {
                    OpenNpcShop(msgparam.param);
                }
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_GUILDSHOP)://下载公会商城数据
            {
                // Guild shop data is applied only while the mall panel is open in guild mode.
                // Otherwise it is dropped.
                if (mallPanel != null && DisplayMap.mMallState == (int)CommonClass.MallState.guild)
                {
                    mallPanel.GetComponent<Mall>().UpdateGuildData(msgparam.param);
                }
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_MESSAGE_NOTICE):
            {
                // Each INIT_MESSAGE_* type maps to one Chat.ChatState channel. The raw param goes
                // to the same refresh method with that channel.
                _ChatMessage.FreshRecieveMessage((int)Chat.ChatState.SYSTEMMSG, msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_MESSAGE_WORLD):
            {
                _ChatMessage.FreshRecieveMessage((int)Chat.ChatState.WORLD, msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_MESSAGE_GUILD):
            {
                _ChatMessage.FreshRecieveMessage((int)Chat.ChatState.GUILD, msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_MESSAGE_PRIVATE):
            {
                _ChatMessage.FreshRecieveMessage((int)Chat.ChatState.PRIVATEMSG, msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_MESSAGE_QUHZ):
            {
                _ChatMessage.FreshRecieveMessage((int)Chat.ChatState.QUHZ, msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_MESSAGE_FAMILY):
            {
                _ChatMessage.FreshRecieveMessage((int)Chat.ChatState.FAMILY, msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_MESSAGE_STATE):
            {
                //特殊处理的地方
                Dictionary<object, object> stateData = (Dictionary<object, object>)msgparam.param;
                string message = (string)stateData["msg"];
                // Marked messages are split off only when the main character's level is above 1.
                // For example, a level 1 character gets the message as a system message with the
                // marker still in it.
                if(Global.mInterClient.mMainCharacter.mLevel > 1 && message.Contains("<HDTS>"))
                {
                    // Every occurrence of the marker is removed before the text is sent on.
                    // HDTSSeed is set to -1 before the new HDTS message is handed to uiToui.
                    message = message.Replace("<HDTS>", string.Empty);
					InterSource.Msgparam hdtsMsg = new InterSource.Msgparam();
					hdtsMsg.msgType = (int)InterSource.InterSourceList.uitouimsgtype.HDTS;
                    HDTSSeed = -1;
					hdtsMsg.param = message;
					uiToui(hdtsMsg);
                }
                else
                {
                    // The original param dictionary is passed on, not the extracted string.
                    _ChatMessage.ShowSystemMessage(msgparam.param);
                }
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_MESSAGE_CHAT):
            {               
                _ChatMessage.Showaa(msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_ADD_LEVELEXP):
            {
                _ChatMessage.RecieveEXPMessage(msgparam.param);
                // After the experience message is recorded, the EXP display is updated.
                _DisplayGround.EXP.ExpUpdate();
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.ACTIVE_SKILL:
            {
                _ChatMessage.GetSkillActive(msgparam.param);
                // The skill-activation payload goes both to the chat feed and to UpdateRotary.
                UpdateRotary(msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_ADD_MONEY):
            {
                _ChatMessage.GetMoneyMessage(msgparam.param);
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.INIT_ACTIVITY_MESSAGE:  //全部
            {
                if (_activityController != null)
                {
                    _activityController.RecieveActivity();
                }
                // The mini map's activity parameters are refreshed whether or not the activity
                // controller exists.
                littleMap.SetActivityParam();
                //主界面
                littleMap.OtherActivity();
            } break;
            // One window's activity flag. The last digit (flag % 10) is the state and the digits
            // before it (flag / 10) are a count: a flag of n*10 + s gives state s and
            // count n.
            case (int)InterSource.InterSourceList.uitouimsgtype.INIT_ACTIVITY_FLAG_MESSAGE:  //单个
            {
                // A payload that is not a Dictionary<string, int> becomes null through "as" and is
                // ignored, though the two maps below are still created.
                Dictionary<string, int> flagData = msgparam.param as Dictionary<string, int>;

                // Both maps are created lazily on the first flag message, so other code reading
                // them may find them null before then.
                if(mDisposeFlag == null)
                {
                    mDisposeFlag = new Dictionary<int, int>();
                }

                if(mActivityNum == null)
                {
                    mActivityNum = new Dictionary<int, int>();
                }

                if (flagData != null)
                {
                    int winid = flagData["windowid"];
                    int actFlag = flagData["flag"];

                    // For example, a flag of 37 gives state 7 and count 3. Only a state equal to
                    // ACTIVITYSTART stores them, and any other state removes the window's entries
                    // from both maps.
                    int flagVal = actFlag % 10;
                    int numVal = actFlag / 10;
                    if (flagVal == (int)InterSource.InterSourceList.ACTIVITYDONE.ACTIVITYSTART)
                    {
                        if (mDisposeFlag.ContainsKey(winid))
                        {
                            mDisposeFlag[winid] = flagVal;
                        }
                        else
                        {
                            mDisposeFlag.Add(winid, flagVal);
                        }

                        if(mActivityNum.ContainsKey(winid))
                        {
                            mActivityNum[winid] = numVal;
                        }
                        else
                        {
                            mActivityNum.Add(winid, numVal);
                        }
                    }
                    else
                    { 
                        if(mDisposeFlag.ContainsKey(winid))
                        {
                            mDisposeFlag.Remove(winid);
                        }

                        if (mActivityNum.ContainsKey(winid))
                        {
                            mActivityNum.Remove(winid);
                        }
                        //移除
                    }
                    // The mini map and the activity controller are refreshed after the maps
                    // change, whether the entry was stored or removed.
                    littleMap.SetActivityParam();
                    if (_activityController != null)
                    {
                        _activityController.RecieveActivityFlag();
                    }
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.INIT_ACTIVITY_NUM_MESSAGE:
            {
                // The same untyped payload goes to each of the five activity panels that is open.
                // Closed panels miss this update.
                if (zzhyPanel != null)
                {
                    zzhyPanel.GetComponent<ZZHY>().RecieveMessage(msgparam.param);
                }

                if (zgbqPanel != null)
                {
                    zgbqPanel.GetComponent<ZGBQ>().RecieveMessage(msgparam.param);
                }

                if (zjjnPanel != null)
                {
                    zjjnPanel.GetComponent<ZJJN>().RecieveMessage(msgparam.param);
                }

                if (qwfwPanel != null)
                {
                    qwfwPanel.GetComponent<QWFW>().RecieveMessage(msgparam.param);
                }

                if (qhlbPanel != null)
                {
                    qhlbPanel.GetComponent<QHLB>().RecieveMessage(msgparam.param);
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.INIT_ACTIVITY_COUNT_MESSAGE:
            {
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.INIT_ACTIVITY_COUNT_TIMT_MESSAGE:
            {
                // Reco goes to each of six activity panels that is open, including KFYL, which the
                // previous case does not notify.
                if(qhlbPanel != null)
                {
                    qhlbPanel.GetComponent<QHLB>().Reco(msgparam.param);

                }
                if (zzhyPanel != null)
                {
                    zzhyPanel.GetComponent<ZZHY>().Reco(msgparam.param);
                }

                if (zgbqPanel != null)
                {
                    zgbqPanel.GetComponent<ZGBQ>().Reco(msgparam.param);
                }

                if (kfylPanel != null)
                {
                    kfylPanel.GetComponent<KFYL>().Reco(msgparam.param);
                }

                if (zjjnPanel != null)
                {
                    zjjnPanel.GetComponent<ZJJN>().Reco(msgparam.param);
                }

                if (qwfwPanel != null)
                {
                    qwfwPanel.GetComponent<QWFW>().Reco(msgparam.param);
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.INSERT_TASK:
            {
                InsertTask(msgparam.param);
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.INIT_CHECK_ACTIVITY_TIME:
            {
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.INIT_ACTIVITY_INFO:              //活动信息
            {
                // The activity controller's countdown is refreshed when the controller exists. The
                // mini map's activity parameters are refreshed in either case.
                if (_activityController != null)
                {
                    _activityController.CountDown();
                }
                littleMap.SetActivityParam();
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.INIT_ACTIVITY_CAN_ENTER:      
            {
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.INIT_ACTIVITY_START_END:         //活动开始和结束
            {
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.ATTRIBUTE_INTENSIFY):
            {
                // Both the attribute panel object and its _Attribute component must exist before
                // Intensify is called.
                if (attributePanel != null && _Attribute != null)
                {
                    _Attribute.Intensify();
                }
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.ATTRIBUTE_ACCESSORIES):
            {
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_EQUIP):          //加载装备强化信息
            {
                // A payload that is not a Dictionary<string, int> becomes null through "as", and
                // the whole update is then skipped.
                Dictionary<string, int> newData = msgparam.param as Dictionary<string, int>;
                if (newData != null)
                {
                    // The slot position picks the consumers. 0–99 goes to the equip panel, any
                    // negative value to the attribute panel, 1000–1999 to the depot, and 2000–2359
                    // to loadBonus, which runs even with no panel check. A position such as 500
                    // reaches none of these four.
                    if (equipPanel != null && newData["position"] >= 0 && newData["position"] < 100)
                    {
                        LoadEquip(newData["position"]);
                    }
                    // The sell panel, the spirit panel and the portable shop get every position,
                    // with no range check.
                    if (SellPanel != null && mSellPanel != null)
                    {
                        LoadSell(newData["position"]);
                    }
                    if (attributePanel != null && newData["position"] < 0)
                    {
                        LoadAttribute(newData["position"]);
                    }
                    if (localDepot != null && newData["position"] >= 1000 && newData["position"] < 2000)
                    {
                        LoadDepot(newData["position"]);
                    }
                    if (newData["position"] >= 2000 && newData["position"] < 2360)
                    {
                        loadBonus(newData["position"]);
                    }
                    if (spiritPanelObj != null && spiritPanel != null)
                    {
                        spiritPanelObj.UpdateEquipDate(newData["position"]);
                    }
                    if (mPortableShop != null)
                    {
                        mPortableShop.ChangeItem(newData["position"]);
                    }

                    // The chat feed gets the whole payload for every valid dictionary, even when
                    // no panel was updated.
                    _ChatMessage.GetEquipMessage(msgparam.param);
                }
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_SELF_STATUS):
            {//加载装备
                // The attribute and spirit views reload only when open. ShowMainPower below runs
                // for every message.
                if (attributePanel != null && _Attribute != null)
                {
                    _Attribute.loadData();
                }
                if(spiritPanel != null)
                {
                    spiritPanel.GetComponent<Spirit>().UpdateShenShi();
                }
                //战力考慮还是独立出来，数值变化的确变了，但是动画过场的话依据升阶后广播，各种数值都变了
                ShowMainPower(msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_ADDBACK):
            {//加载物品
                // The payload for added bag items goes to dataLoadOk.
                dataLoadOk(msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.SLOT_ADD)://增加物品格子
            {
                SlotAdd();
            } break;
			case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_ZB_XILIAN)://加载装备洗练
	        {
		        if (smelterPanel != null)
		        {
			        Smelter smelter = smelterPanel.GetComponent<Smelter>();
			        // The wash result reaches XiLian only when the smelter panel and its ZBXLPanel
			        // child both exist.
			        if (smelter.ZBXLPanel != null)
			        {
                        smelter.ZBXLPanel.GetComponent<XiLian>().WashResule(msgparam.param);
			        }
		        }
	        } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.TRADE_INVITE)://交易邀请
            {
                SetOtherPlayerTradeInviteButton(msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_TRADE)://交易对方出价
            {
                OtherPlayerTradeInfo();
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_OBJ_GOODS)://npcsho商店
            {
                OpenNpcShop(msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_ANOTHER_PLAYER_EQUIP)://查看玩家属性
            {
                Info_Player(msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_NPC_TALK_STR):
            {
                processNPCTalk(msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_ALERT_MSG):
            {
                CheckPLAYERTalk(msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_NPC_TALK_BEGIN):
            {
                NpcTalkWindow(msgparam);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_PLAYER_DIE):
            {
                
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_PLAYER_RELIVE):
            {
                
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.INIT_COPYTIME:
            {
                Dictionary<object, object> Timeinfo = (Dictionary<object, object>)msgparam.param;
                // The "limittime" entry must be a boxed int. A non-zero value loads the dungeon
                // countdown panel, and zero tears down both the dungeon and PK countdown panels.
                if ((int)Timeinfo["limittime"] != 0)
                {
                    SecPanel = false;
                    loadAssetBundle("FBCOUNTTIME", loadFBCOUNT, msgparam.param);
                }
                else
                {
                    if (fbcounttimePanel != null)
                    {
                        FBCOUNTTIME fb = fbcounttimePanel.GetComponent<FBCOUNTTIME>();
                        if(fb.TimeAnchor != null)
                        {
                            // The countdown's TimeAnchor is destroyed separately, before the panel
                            // itself.
                            Destroy(fb.TimeAnchor);
                        }
                        Destroy(fbcounttimePanel);
                        fbcounttimePanel = null;
                        fbcountopenFlag = false;
                        // After each teardown, the field is cleared, the open flag is reset and
                        // unused assets are released, so a later non-zero limit loads a fresh
                        // panel.
                        Resources.UnloadUnusedAssets();
                    }
                    if(pkcounttimePanel != null)
                    {
                        Destroy(pkcounttimePanel);
                        pkcounttimePanel = null;
                        pkcountopenFlag = false;
                        Resources.UnloadUnusedAssets();
                    }
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.INIT_BLACKBOARDMSG:
            {
                // The board text is read from Global.mInterClient, not from the param. A null
                // string does not equal string.Empty, so it takes the else branch.
                if (Global.mInterClient.mBlackBoardMsg == string.Empty)   //关闭
                {
                    if (zyzPanel != null)
                    {
                        Destroy(zyzPanel);
                        zyzPanel = null;
                        zyzopenFlag = false;
                        Resources.UnloadUnusedAssets();
                    }
                    // The left task panel is shown again whenever the board is empty, even if no
                    // board panel was open.
                    ShowLeftTaskPanel(true);
                }
                else
                {
                    if (zyzPanel == null)
                    {
                        // The task panel is hidden before the board bundle loads. Later messages
                        // only update the text in the panel that is already open.
                        ShowLeftTaskPanel(false);
                        SecPanel = false;
                        loadAssetBundle("ZYZPanel", loadZYZ, null);
                    }
                    else
                    {
                        zyzPanel.GetComponent<ZYZ>().setData(Global.mInterClient.mBlackBoardMsg);
                    }
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.INIT_GOTOMAPID:
            {
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.TREASURE_FIND:
            {
                // The find request is sent only while the bonus panel is open.
                if (bonusPanel != null)
                {
                    Global.mInterClient.IconTalk("TreasureFind", string.Empty, "Open");
                }
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.UI_OPEN_GUIPANEL):
            {
                processOpenGUIPanel(msgparam.param);                
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.NAME_ADD):
            {
                processNameAdd(msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.UI_ACTIVITY_LEVELCHANGE):
            {
                processActivityLevelChange(msgparam.param);               
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.NEWFUNCTION):
            {
                processNewFunction(msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.SEVENDAYS):
            {
                processSevenDayWindown(msgparam.param);
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.REFRESH_GUILDSHOP):
            {
                if (mallPanel != null && DisplayMap.mMallState == (int)CommonClass.MallState.guild)
                {
                    Global.mInterClient.ReqGuildShop(0);
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.ALERT_AND_SCROLL_MSG:
            {
                // The param must be a string or null. A null or empty message is skipped, as it is
                // when the chat panel or its Chat component is missing.
                string msg = (string)msgparam.param;
                if (!string.IsNullOrEmpty(msg))
                {
                    if (chatPanel != null)
                    {
                        Chat chat = chatPanel.GetComponent<Chat>();
                        if (chat != null)
                        {
                            // Each message type passes its own fixed first argument to GetResMsg:
                            // 1 here, then 4, 2, 3 and 5 in the next four cases, and 0 for
                            // WHISPER_REGET.
                            chat.GetResMsg(1, msg, string.Empty);
                        }
                    }
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.ALERT_MSG:
            {
                string msg = (string)msgparam.param;
                if (!string.IsNullOrEmpty(msg))
                {
                    if (chatPanel != null)
                    {
                        Chat chat = chatPanel.GetComponent<Chat>();
                        if (chat != null)
                        {
                            chat.GetResMsg(4, msg, string.Empty);
                        }
                    }
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.SCROLL_MSG:
            {
                string msg = (string)msgparam.param;
                if (!string.IsNullOrEmpty(msg))
                {
                    if (chatPanel != null)
                    {
                        Chat chat = chatPanel.GetComponent<Chat>();
                        if (chat != null)
                        {
                            chat.GetResMsg(2, msg, string.Empty);
                        }
                    }
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.OPEN_INETRNET_URL:
            {
                string msg = (string)msgparam.param;
                if (!string.IsNullOrEmpty(msg))
                {
                    if (chatPanel != null)
                    {
                        Chat chat = chatPanel.GetComponent<Chat>();
                        if (chat != null)
                        {
                            chat.GetResMsg(3, msg, string.Empty);
                        }
                    }
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.BLATANT_MSG:
            {
                string msg = (string)msgparam.param;
                if (!string.IsNullOrEmpty(msg))
                {
                    if (chatPanel != null)
                    {
                        Chat chat = chatPanel.GetComponent<Chat>();
                        if (chat != null)
                        {
                            chat.GetResMsg(5, msg, string.Empty);
                        }
                    }
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.WHISPER_REGET:
            {
                // The cast throws if the param is not a Dictionary<object, object>. The "msg" and
                // "targetname" entries must both hold strings.
                Dictionary<object, object> Regetdata = (Dictionary<object, object>)msgparam.param;
                if (Regetdata != null)
                {
                    if (chatPanel != null)
                    {
                        Chat chat = chatPanel.GetComponent<Chat>();
                        if (chat != null)
                        {
                            chat.GetResMsg(0, (string)Regetdata["msg"], (string)Regetdata["targetname"]);
                        }
                    }
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.ACH_ENVELOP:
            {
                if (emailPanel != null)
                {
                    EmailController ec = emailPanel.GetComponent<EmailController>();
                    if (ec != null)
                    {
                        // The open email panel gets the raw payload before the unread count is
                        // worked out below.
                        ec.LoadEmail(msgparam.param);
                    }
                }

                // Here the payload is cast to a list of mail dictionaries. Each entry must have an
                // "istate" key, or the loop throws.
                List<Dictionary<string, int>> mails = (List<Dictionary<string, int>>)msgparam.param;

                if (mails != null)
                {
                    // Counts mails whose "istate" is 0. For example, three mails with states 0, 1
                    // and 0 give 2.
                    int wenhaoNum = 0;
                    for (int i = 0; i < mails.Count; i++)
                    {
                        if (mails[i]["istate"] == 0)
                        {
                            wenhaoNum++;
                        }
                    }

                    Rotary._LeftTopController.mEmailNumLab.text = wenhaoNum.ToString();
                    littleMap.SetActivityParam();

                    Dictionary<string, bool> buttonTips = new Dictionary<string, bool>();
                    // A count of 0 turns the EMail button tip off, and any other count turns it
                    // on. The tip map is sent through uiToui as a BUTTON_TIPS message.
                    if (wenhaoNum == 0)
                    {
                        buttonTips.Add("EMail", false);
                    }
                    else
                    {
                        buttonTips.Add("EMail", true);
                    }
                    InterSource.Msgparam tipsMsg = new InterSource.Msgparam();
                    tipsMsg.msgType = (int)InterSource.InterSourceList.unetouitype.BUTTON_TIPS;
                    tipsMsg.param = buttonTips;
                    uiToui(tipsMsg);
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.EMAIL_TITLELIST:
            {
                if (emailPanel != null)
                {
                    EmailController ec = emailPanel.GetComponent<EmailController>();
                    if (ec != null)
                    {
                        ec.GetEmailTitle(msgparam.param);
                    }
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.EMAIL_LOAD:
            {
                if (emailPanel != null)
                {
                    EmailController ec = emailPanel.GetComponent<EmailController>();
                    if (ec != null)
                    {
                        ec.GetEmailContent(msgparam.param);
                    }
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.EMAIL_ADD:
            {
                int wenhaoNum = 0;

                // The count is kept only in the label text. If the text does not parse, TryParse
                // yields 0, so the label becomes 1. For example, a label of "3" becomes "4".
                int.TryParse(Rotary._LeftTopController.mEmailNumLab.text, out wenhaoNum);

                wenhaoNum++;

                Rotary._LeftTopController.mEmailNumLab.text = wenhaoNum.ToString();

                littleMap.SetActivityParam();
                Dictionary<string, bool> buttonTips = new Dictionary<string, bool>();

                // A new mail always turns the EMail button tip on, even before the panel, if open,
                // adds the mail.
                buttonTips.Add("EMail", true);

                InterSource.Msgparam tipsMsg = new InterSource.Msgparam();

                tipsMsg.msgType = (int)InterSource.InterSourceList.unetouitype.BUTTON_TIPS;

                tipsMsg.param = buttonTips;

                uiToui(tipsMsg);

                if (emailPanel != null)
                {
                    EmailController ec = emailPanel.GetComponent<EmailController>();
                    if (ec != null)
                    {
                        ec.AddEmail(msgparam.param);
                    }
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.EMAIL_DELETE:
            {
                if (emailPanel != null)
                {
                    EmailController ec = emailPanel.GetComponent<EmailController>();
                    if (ec != null)
                    {
                        ec.DeleteEmail(msgparam.param);
                    }
                }
            } break;
            case (int)InterSource.InterSourceList.uitouimsgtype.EMAIL_SUC:
            {
                if (emailPanel != null)
                {
                    EmailController ec = emailPanel.GetComponent<EmailController>();
                    if (ec != null)
                    {
                        ec.SuccessLingqu(msgparam.param);
                    }
                }
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.ACH_DEPOT):
            {
            } break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.MOUNT):
            {
                // Only the MountPanel field is checked before AttribluteUp is called on mount.
                if (MountPanel != null)
                {
                    mount.AttribluteUp();
                }
            }break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.INIT_NPC_SHOP):
            {
                if (mPortableShop != null)
                {
                    mPortableShop.InitShopID();
                }
            }break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.ZHUANSHENG_SUCCESS):
            {
                // The param must be a boxed uint. A ghost id equal to DisplayMap.mTarget's mParam
                // toggles the success tip, and any other id only redraws that ghost's name.
                uint ghostId = (uint)msgparam.param;
                if (DisplayMap.mTarget != null && ghostId.Equals(DisplayMap.mTarget.mParam))
                {
                    // With no tip open, the tip is opened, recorded in TipsNum and the name is
                    // redrawn. If the tip is already open, this message closes it instead.
                    if (ZhuanshengSuccessTip == null)
                    {
                        PanelOut(true);
                        TipsPanelState = ZHUANSHENSUCESS;
                        TipsNum.Add(ZHUANSHENSUCESS);
                        SetTipsPanel(msgparam.param);
                        if (DisplayMap.mTarget != null)
                        {
                            DisplayMap.SetGhostName(Global.mInterClient.mMainCharacter, DisplayMap.mTarget);
                        }
                    }
                    else
                    {
                        ClosePanel(ZHUANSHENSUCESS, true);
                    }
                }
                else
                {
                    if (DisplayMap.mLayerMid != null)
                    {
                        // The display object and the ghost data are looked up separately. The
                        // ghost dictionary is keyed by the id as a string and is read under its
                        // own lock.
                        DisplayPixesObject displayObject = DisplayMap.mLayerMid.find_object(ghostId);
                        InterGhost ghost = null;
                        lock (Global.mInterClient.mMap.mGhosts)
                        {
                            if (Global.mInterClient.mMap.mGhosts.ContainsKey(ghostId.ToString()))
                            {
                                ghost = Global.mInterClient.mMap.mGhosts[ghostId.ToString()];
                            }
                        }
                        // The name is redrawn only when both the display object and the ghost are
                        // found.
                        if (displayObject != null && ghost != null)
                        {
                            DisplayMap.SetGhostName(ghost, (DisplayObjectPlayer)displayObject);
                        }
                    }
                }
            }break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.GOLDKEY_SHUACHU)://点击进入活动
            {
            	_gameMsgReceive._hookController.CheckToUesZhaoHuan();    
            }break;
            case ((int)InterSource.InterSourceList.uitouimsgtype.SKILL_TIME):
            {
                if (SkillPanelObj != null)
                {
                    // The param must be a Dictionary<string, object>, or the cast throws. It is
                    // applied only while the skill panel object exists.
                    SkillPanelObj.UpdateSkillTips((System.Collections.Generic.Dictionary<string, object>)msgparam.param);
                }
            }break;
            }
            }
            finally
            {
            // The handled message is removed only here, also when its case threw. Count is then
            // re-read, so messages queued while this one was being handled are also drained in the
            // same frame, until the queue is empty.
            lock (queue)
            {
                // Guarded so that, if the queue was emptied elsewhere meanwhile, nothing is
                // dequeued. The stale count then lets the loop reach the empty check at the top
                // and stop.
                if (queue.Count > 0)
                {
                    queue.Dequeue();
                    count = queue.Count;
                }
            }
            }
        }
    }
}
