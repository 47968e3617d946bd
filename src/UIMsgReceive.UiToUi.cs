/*
 * Routes UI requests to the right screen. uiToui casts its argument to InterSource.Msgparam and
 * switches on msgType. Most cases come in pairs. A show case closes the current panel with
 * PanelOut, sizes the shared frame on _BGController, shows JiaZai, sets SecPanel and calls
 * loadAssetBundle with a completion callback that builds the panel. A quit case closes it or, for
 * panels that track mFromID, sends the player back to a screen on littleMap. Several cases
 * re-enter uiToui with a new or edited Msgparam to chain screens. Tip panels are tracked through
 * TipsPanelState and TipsNum, and login screens through mLoginUIState.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public partial class UIMsgReceive : MonoBehaviour
{
	/// <summary>
	/// UI告诉UI干事的
	/// </summary>
	public void uiToui(object obj)
	{
		// Defaults to true. Only CLOSEACTIVITYTIPS, QUITBGPANEL, QUITLOADINGPANEL and ChANGEMAP
		// replace it with a bool from param.param. The other close cases that take gcClean
		// (activate, equip, task, change-item, VIP-alert and HDTS tips) always pass this default.
		bool gcClean = true;
		// A direct cast, so an argument of another type throws InvalidCastException. A null
		// argument ends in a NullReferenceException, either here or on the msgType read below.
		InterSource.Msgparam param = (InterSource.Msgparam)obj;
		// There is no default branch. A msgType not listed here is ignored, and so is any type
		// whose case body is empty. Some cases reach this switch again through recursive calls to
		// uiToui.
		switch (param.msgType)
        {
            case UIMsgType.SHORTCUTBAR://置灰快捷栏按钮
                // ShortcutBar receives msgDirection, not param.param.
                this.ShortcutBar(param.msgDirection);
                break;
            case UIMsgType.HIDELIFTTOP://左上角系信息置灰//血量，经验，小地图(隐藏角色信息）
                // HIDELIFTTOP and UNHIDELIFTTOP share one method and differ only in the flag: true
                // hides the role panel, false shows it again.
                this._DisplayGround._LeftTopController.HideRolePanel(true);
                break;
            case UIMsgType.UNHIDELIFTTOP:
                this._DisplayGround._LeftTopController.HideRolePanel(false);
                break;
            // This case, the next one and 12288 all match and then do nothing.
            case UIMsgType.SETLEFTACTIVITYLIST:
                break;
            case UIMsgType.SETLEFTACTIVITYLIST_Ac:
                break;
            case 12288:
                break;
            case 4://洗练升级
                // The bare value 4 is matched like the named types. It only calls RebornlevelUp on
                // the left-top controller.
                this._DisplayGround._LeftTopController.RebornlevelUp();
                break;
            case UIMsgType.SHOWGAMEINST://打开游戏指引界面
				// Each open case compares the panel with null through Unity's equality. A panel
				// that was destroyed but still referenced then counts as null, and the screen can
				// be opened again. While the panel is alive, repeating the request does nothing.
				if (this.GameInstPanel == null)
				{
                    this.PanelOut(true);
                    this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    // The callback loadGameInst receives the loaded asset. This screen gets a null
                    // payload, so it needs no data from the message.
                    this.loadAssetBundle("GameInstructionPanel", new AssetInfo.loadAssetBundleComplete(this.loadGameInst), null);
				}
                break;
           
            case UIMsgType.QUITGAMEINST://播放器点击打开新手界面
				// PanelOut runs here and again inside the SHOWNEWPLAYERTIPS case that this
				// re-entry reaches. The new-player tips open only if newPlayerTipsPanel is null.
				// The re-entry builds a fresh Msgparam, so no payload is carried over.
				this.PanelOut(true);
				param = new InterSource.Msgparam();
				param.msgType = UIMsgType.SHOWNEWPLAYERTIPS;
				this.uiToui(param);
                break;
            case UIMsgType.SHOWNEWPLAYERTIPS://新手引导界面
				if (this.newPlayerTipsPanel == null)
				{
                    this.PanelOut(true);
                    this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("NewPlayerTips", new AssetInfo.loadAssetBundleComplete(this.loadNewPlayerTips), null);
				}
                break;
            case UIMsgType.QUITNEWPLAYERTIPS://清除其他界面
				// Closing the new-player tips only calls PanelOut. It does not destroy
				// newPlayerTipsPanel itself.
				this.PanelOut(true);
                break;
            case 12546://技能栏从新手引导界面转移到新手任务界面
                break;
            case UIMsgType.QUITRCHDTIPS:
                break;
            case UIMsgType.SHOWEQUIPPANEL:
               
				if (this.equipPanel == null)
				{
					this.PanelOut(true);
					// The frame numbers fit together. For this panel, innerBGTopY 269 = center_y
					// -7 + height 680 / 2 - innerToTop 64. innerBGLeftX -531 is about minus half
					// of the 1063 inner width, which centres the inner area horizontally. Each
					// open case below sets its own numbers in the same way.
					this._BGController.center_x = 0f;
					this._BGController.center_y = -7f;
					this._BGController.width = 1113;
					this._BGController.height = 680;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -531f;
					this._BGController.innerBGTopY = 269f;
					this._BGController.innerBGWidth = 1063;
					this._BGController.innerBGHeight = 608;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    // param.param is handed to loadEQUIP unchanged. Other cases pass the whole
                    // Msgparam or msgDirection instead, so check which one each callback expects.
                    this.loadAssetBundle("EquipPanel", new AssetInfo.loadAssetBundleComplete(this.loadEQUIP), param.param);
				}
                break;
            case UIMsgType.QUITEQUIPPANEL:
                this.PanelOut(true);
                break;
            case UIMsgType.SELLREP:
                // Both references must be set. A panel object that exists before its EquipPanelObj
                // component is assigned makes the request do nothing.
                if (this.equipPanel != null && this.EquipPanelObj != null)
                {
                    this.EquipPanelObj.SellRep();
                }
                break;
            case UIMsgType.SHOWFURNACEPANEL:
                
				if (this.smelterPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1115;
					this._BGController.height = 681;
					this._BGController.innerToTop = 126;
					this._BGController.innerBGLeftX = -532f;
					this._BGController.innerBGTopY = 214f;
					this._BGController.innerBGWidth = 1065;
					this._BGController.innerBGHeight = 547;
					// SetInnerBG(0f) is called here but not for the equip panel. This panel's
					// callback receives the whole Msgparam, not only param.param.
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("smelterBar", new AssetInfo.loadAssetBundleComplete(this.loadSmelter), param);
				}
                break;
            case UIMsgType.QUITFURNACEPANEL:
                this.PanelOut(true);
                break;
            case UIMsgType.SHOWROLEPANEL:
               
				if (this.attributePanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					// The medal panel below uses exactly these frame numbers. Change both together
					// if they must stay the same.
					this._BGController.center_y = -5f;
					this._BGController.width = 1113;
					this._BGController.height = 675;
					this._BGController.innerToTop = 108;
					this._BGController.innerBGLeftX = -532f;
					this._BGController.innerBGTopY = 215f;
					this._BGController.innerBGWidth = 1065;
					this._BGController.innerBGHeight = 548;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("AttributePanel", new AssetInfo.loadAssetBundleComplete(this.loadROLE), null);
				}
                break;
            case UIMsgType.QUITROLEPANEL:
                this.PanelOut(true);
                break;
            case UIMsgType.SHOW_MEDAL_PANEL:
              
				if (this.medalPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = -5f;
					this._BGController.width = 1113;
					this._BGController.height = 675;
					this._BGController.innerToTop = 108;
					this._BGController.innerBGLeftX = -532f;
					this._BGController.innerBGTopY = 215f;
					this._BGController.innerBGWidth = 1065;
					this._BGController.innerBGHeight = 548;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("MedalPanel", new AssetInfo.loadAssetBundleComplete(this.loadMEDAL), null);
				}
                break;
            case UIMsgType.QUITMEDALPANEL:
                this.PanelOut(true);
                break;
            case UIMsgType.SHOWRELIVEPANEL:
				// There is no null guard. Any existing revival panel is destroyed and its assets
				// released, then a new one is loaded, so a repeated request replaces the panel
				// instead of being ignored. SecPanel is set false here, while most full-screen
				// panels set it true.
				this._GameCameraEffect.enabled = true;
				this.SecPanel = false;
				if (this.RevivalPanel != null)
				{
					UnityEngine.Object.Destroy(this.RevivalPanel);
					this.RevivalPanel = null;
					Resources.UnloadUnusedAssets();
				}
                this.loadAssetBundle("RevivalPanel", new AssetInfo.loadAssetBundleComplete(this.loadRevival), null);
                break;
            case UIMsgType.QUITRELIVEPANEL:
				this._GameCameraEffect.enabled = false;
				// Leaving the revival screen clears the killer name and the dead flag together
				// with the panel, so the next death starts from empty state.
				this.WhoKillMe = string.Empty;
				if (this.RevivalPanel != null)
				{
					UnityEngine.Object.Destroy(this.RevivalPanel);
					this.RevivalPanel = null;
					Resources.UnloadUnusedAssets();
				}
				this.IsDie = false;
				// 512 is 1 << 9, a layer mask with only layer 9 set. The UI camera's event mask
				// and the camera's culling mask are both narrowed to layer 9, and DieExp is moved
				// onto layer 9 so that it stays visible and receives events.
				this._UICamera.eventReceiverMask = 512;
				this._Camera.cullingMask = 512;
				this.DieExp.layer = 9;
                break;
            case UIMsgType.SHOW_SKILL_PANEL:
				
				// The spirit panel further down reuses these frame numbers.
				if (this.skillPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = -5f;
					this._BGController.width = 1136;
					this._BGController.height = 700;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -543f;
					this._BGController.innerBGTopY = 281f;
					this._BGController.innerBGWidth = 1086;
					this._BGController.innerBGHeight = 628;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    // No payload is passed, so the skill panel opens in the same state whether the
                    // request came from a button or from the ZJJN return path.
                    this.loadAssetBundle("SkillPanel", new AssetInfo.loadAssetBundleComplete(this.loadSKILL), null);
				}
                break;
            case UIMsgType.QUITSKILLPANEL:
                this.PanelOut(true);
                break;
            case UIMsgType.SHOWSETPANEL:
                if (this.settingPanel == null)
                {
                    this.PanelOut(true);
                    this._BGController.center_x = 0f;
                    this._BGController.center_y = 0f;
                    this._BGController.width = 1115;
                    this._BGController.height = 668;
                    this._BGController.innerToTop = 114;
                    this._BGController.innerBGLeftX = -532f;
                    this._BGController.innerBGTopY = 220f;
                    this._BGController.innerBGWidth = 1065;
                    this._BGController.innerBGHeight = 546;
                    this._BGController.ShowBG(false, false, false, 0);
                    this._BGController.ChangeInnerBG("1-8-BG_0");
                    this.JiaZai.SetActive(true);
                    this.SecPanel = true;
                    this.loadAssetBundle("SettingPanel", new AssetInfo.loadAssetBundleComplete(this.loadSET), null);
                }
                break;
            case UIMsgType.QUITSETPANEL:
                this.PanelOut(true);
                break;
            case UIMsgType.SHOWUISETPANEL:
                // The UI, effect and music panels nest in the open settings window, so SecPanel is
                // cleared: loadAssetBundle must not close the settings window (PanelOut) first.
                this.JiaZai.SetActive(true);
                this.SecPanel = false;
                this.loadAssetBundle("UISettingPanel", new AssetInfo.loadAssetBundleComplete(this.loadUISettingPanel), null);
                break;
            case UIMsgType.QUITUISETPANEL:
                // Only the nested panel is destroyed. PanelOut is not called, so the settings
                // window that hosts it stays open.
                if (this.uiSettingPanel != null)
                {
                    UnityEngine.Object.Destroy(this.uiSettingPanel);
                    this.uiSettingPanel = null;
                    Resources.UnloadUnusedAssets();
                }
                break;
            case UIMsgType.SHOWEFFECTSETTINGPANEL:
                this.JiaZai.SetActive(true);
                this.SecPanel = false;
                this.loadAssetBundle("EffectSettingPanel", new AssetInfo.loadAssetBundleComplete(this.loadEffectSettingPanel), null);
                break;
            case UIMsgType.QUITEFFECTSETTINGPANEL:
				if (this.effectSettingPanel != null)
				{
					UnityEngine.Object.Destroy(this.effectSettingPanel);
					this.effectSettingPanel = null;
					Resources.UnloadUnusedAssets();
				}
                break;
            case UIMsgType.SHOWMUSICSETTINGPANEL:
                this.JiaZai.SetActive(true);
                this.SecPanel = false;
                this.loadAssetBundle("MusicSettingPanel", new AssetInfo.loadAssetBundleComplete(this.loadMusicSettingPanel), null);
                break;
            case UIMsgType.QUITMUSICSETTINGPANEL:
				if (this.musicSettingPanel != null)
				{
					UnityEngine.Object.Destroy(this.musicSettingPanel);
					this.musicSettingPanel = null;
					Resources.UnloadUnusedAssets();
				}
                break;
            case UIMsgType.HIDEJOYSTICK:
                // HIDEJOYSTICK calls ShowJoystic, which receives no argument from the message.
                this.ShowJoystic();
                break;
            case UIMsgType.SHOW_WING_PANEL:
       
				if (this.wingPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = -5f;
					this._BGController.width = 1136;
					this._BGController.height = 690;
					// innerToTop 1000 with a zero-size inner area leaves no inner background for
					// this panel. The first ShowBG argument is true here, as it is for the
					// other-player property, VIP, bonus and liveness frames.
					this._BGController.innerToTop = 1000;
					this._BGController.innerBGLeftX = 0f;
					this._BGController.innerBGTopY = 0f;
					this._BGController.innerBGWidth = 0;
					this._BGController.innerBGHeight = 0;
					this._BGController.ShowBG(true, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("WingPanel", new AssetInfo.loadAssetBundleComplete(this.loadWING), null);
				}
                break;
            case UIMsgType.QUITWINGPANEL:
                this.PanelOut(true);
                break;

            case UIMsgType.SHOW_MOUNT:
                // No bundle is loaded here. The request goes to Global.mInterClient through
                // IconTalk, and the mount screen is built from whatever that call triggers.
                // QUITMOUNT only calls PanelOut.
                Global.mInterClient.IconTalk("MountSystem", string.Empty, "100");
                break;

            case UIMsgType.QUITMOUNT:
                this.PanelOut(true);
                break;

            case UIMsgType.RIGHTROTARY_ADDEFFECT:
                // The payload goes to AddSkillEffect as a plain object. RIGHTROTARY_SKILLCD below
                // unboxes param.param to int, so a payload of any other type throws there.
                this.AddSkillEffect(param.param);
                break;

            case UIMsgType.RIGHTROTARY_ADD:
                this.AddRotary(param.param);
                break;
            case UIMsgType.RIGHTROTARY_SKILLCD:
                this.Rotary.BeginSkillCD((int)param.param,param.msgDirection);
                break;
			case UIMsgType.SHOW_GUILD_PANEL:
             
				if (this.guildPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1115;
					this._BGController.height = 668;
					this._BGController.innerToTop = 110;
					this._BGController.innerBGLeftX = -532f;
					this._BGController.innerBGTopY = 224f;
					this._BGController.innerBGWidth = 1065;
					this._BGController.innerBGHeight = 550;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    // Like the equip panel, the guild panel forwards param.param to its callback.
                    this.loadAssetBundle("GuildPanel", new AssetInfo.loadAssetBundleComplete(this.loadGUILD), param.param);
				}
                break;
            case UIMsgType.QUITGUILDPANEL:
                this.PanelOut(true);
                break;
            case UIMsgType.SHOWFRIENDSPANEL:
            
				if (this.friendsPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 575;
					this._BGController.height = 668;
					this._BGController.innerToTop = 110;
					this._BGController.innerBGLeftX = -262f;
					this._BGController.innerBGTopY = 224f;
					this._BGController.innerBGWidth = 525;
					this._BGController.innerBGHeight = 550;
					this._BGController.SetInnerBG(0f);
					// Worked example: with rightAnchor at x 600, the frame is first placed at 887
					// and then tweened over 1 second to 313. The offset 287 is about half of the
					// 575 width set above, so the slide covers about one frame width. easeOutBack
					// overshoots a little before it settles.
					this.Windows_BG.transform.localPosition = new Vector3(this.rightAnchor.transform.localPosition.x + 287f, 0f, -50f);
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					iTween.MoveTo(this.Windows_BG.gameObject, iTween.Hash(new object[]
					{
						"position",
						new Vector3(this.rightAnchor.transform.localPosition.x - 287f, 0f, -50f),
						"time",
						1f,
						"EaseType",
						iTween.EaseType.easeOutBack,
						"islocal",
						true
					}));
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("FriendsPanel", new AssetInfo.loadAssetBundleComplete(this.loadFRIEND), null);
				}
                break;
            case UIMsgType.QUITFRIENDSPANEL:
                this.PanelOut(true);
                break;
            case UIMsgType.ADDFRIEND:
                // param.param must be a string here. Another type makes the cast throw. The value
                // 100 is passed through to FriendChange as given.
                Global.mInterClient.FriendChange((string)param.param, 100);
                break;
			case UIMsgType.OPEN_OTHER_EQUIP://打开其他玩家属性界面
				if (this.PlayerPropertyPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = -5f;
					this._BGController.width = 800;
					this._BGController.height = 675;
					this._BGController.innerToTop = 1000;
					this._BGController.innerBGLeftX = 0f;
					this._BGController.innerBGTopY = 0f;
					this._BGController.innerBGWidth = 0;
					this._BGController.innerBGHeight = 0;
					this._BGController.ShowBG(true, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
					// The whole Msgparam is passed, not param.param. An open HDTS tip is then
					// given depth -1000 through SetDepth, so it draws behind this panel.
					this.loadAssetBundle("OtherPlayerProperty", new AssetInfo.loadAssetBundleComplete(this.loadPlayerProperty), param);
					if (this.hdtsPanel != null)
					{
						this.SetDepth(this.hdtsPanel, -1000, 1);
					}
				}
				break;
			case UIMsgType.QUIT_OTHER_EQUIP://关闭其他玩家属性界面
				// Nothing happens unless the property panel is open. That also keeps the chained
				// re-entry below from firing twice.
				if(this.PlayerPropertyPanel != null)
				{
                    this.PanelOut(true);
					if(param.param != null)
					{
						// The payload is read with "as string". Only text that contains the marker
						// OpenIHAfterClose triggers the chain.
						string closeParam = param.param as string;
						if(closeParam.Contains("OpenIHAfterClose"))
						{
							int point = 0;
							if(closeParam.Contains("_"))
							{
							    // Worked example: "3_OpenIHAfterClose" splits on '_' to "3", so
							    // point becomes 3. With no '_', or with text before it that is not
							    // a number, point stays 0 because TryParse leaves its output at 0
							    // on failure.
							    int.TryParse(closeParam.Split('_')[0], out point);
							}
							// The same Msgparam is reused and changed in place: its type becomes
							// SHOW_IMPERIALHEGEMONY_PANEL and msgDirection carries point. That
							// case hands msgDirection to loadImperialHegemony.
							param.msgType = UIMsgType.SHOW_IMPERIALHEGEMONY_PANEL;
							param.msgDirection = point;
							this.uiToui(param);
						}		
					}
				}
				break;
			case UIMsgType.QUITTRADEPANEL:
				this.PanelOut(true);
				break;
			case UIMsgType.SHOWTEAMPANEL://打开队伍面板
               
				if (this.teamPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1115;
					this._BGController.height = 668;
					this._BGController.innerToTop = 110;
					this._BGController.innerBGLeftX = -532f;
					this._BGController.innerBGTopY = 224f;
					this._BGController.innerBGWidth = 1065;
					this._BGController.innerBGHeight = 550;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    // The team panel gets a null payload. Invite and request windows are handled
                    // by the separate cases below.
                    this.loadAssetBundle("TeamPanel", new AssetInfo.loadAssetBundleComplete(this.loadTEAM), null);
				}
                break;
            case UIMsgType.QUITTEAMPANEL://关闭队伍面板
                this.PanelOut(true);
                break;
            case UIMsgType.INVITEJOINTEAM://刷新队伍面板
                // param.param must be a string for this cast. The value goes to FastTeam on the
                // client.
                Global.mInterClient.FastTeam((string)param.param);
                break;
            case UIMsgType.REQJOINTEAM://队伍界面请求
                // REQJOINTEAM is matched and ignored.
                break;
            case 260://自动关闭队伍邀请界面
                // The bare value 260 closes the team invite window. Clearing TeamInviteopenFlag
                // together with the field keeps the two in step for the next open.
                if (this.teaminvitePanel != null)
                {
                    UnityEngine.Object.Destroy(this.teaminvitePanel);
                    this.teaminvitePanel = null;
                    this.TeamInviteopenFlag = false;
                    Resources.UnloadUnusedAssets();
                }
                break;
            case 261://自动关闭队伍请求界面
                // The bare value 261 does the same for the team request window and
                // TeamReqopenFlag.
                if (this.teamreqPanel != null)
                {
                    UnityEngine.Object.Destroy(this.teamreqPanel);
                    this.teamreqPanel = null;
                    this.TeamReqopenFlag = false;
                    Resources.UnloadUnusedAssets();
                }
                break;
			case UIMsgType.SHOW_RANKING_PANEL:
                
				if (this.rankingPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1113;
					this._BGController.height = 669;
					this._BGController.innerToTop = 104;
					this._BGController.innerBGLeftX = -531f;
					this._BGController.innerBGTopY = 230f;
					this._BGController.innerBGWidth = 1063;
					this._BGController.innerBGHeight = 557;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("RankingPanel", new AssetInfo.loadAssetBundleComplete(this.loadRANK), null);
				}
                break;
            case UIMsgType.QUITRANKINGPANEL:
                this.PanelOut(true);
                break;
			case UIMsgType.OPEN_VIP_PANEL:
				if (this.VIPPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1013;
					this._BGController.height = 606;
					this._BGController.innerToTop = 110;
					this._BGController.innerBGLeftX = -532f;
					this._BGController.innerBGTopY = 224f;
					this._BGController.innerBGWidth = 1065;
					this._BGController.innerBGHeight = 550;
					// Only the outer frame is sized. ChangeInnerBG is not called, unlike most
					// other panels. msgDirection is boxed and passed as the payload.
					this._BGController.ShowBG(true, false, false, 0);
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("VIPPanel", new AssetInfo.loadAssetBundleComplete(this.loadVIP), param.msgDirection);
				}
                break;
            case UIMsgType.CLOSEVIPPANEL:
				if (this.VIPPanel != null)
				{
					// The mFromID pattern repeated in later quit cases: a value of 0 sends the
					// player elsewhere and returns early. Here that is the Vcoin shop list request
					// with arguments 0, 0. Any other value closes the panel, but only when
					// UIPanelState still shows this panel, so a later panel is not closed by a
					// stale request.
					int mFromID = this.VIPPanel.GetComponent<VIP>().mFromID;
					if (mFromID != 0)
					{
					}
					else
					{
						Global.mInterClient.VcoinShopList(0, 0);
						return;
					}
					if (UIMsgReceive.UIPanelState == UIMsgReceive.VIP)
					{
						this.PanelOut(true);
					}
				}
                break;
			case UIMsgType.OPENCHONGZHIPANEL:
				if (this.BMPPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1111;
					this._BGController.height = 706;
					this._BGController.innerToTop = 63;
					this._BGController.innerBGLeftX = -531f;
					this._BGController.innerBGTopY = 290f;
					this._BGController.innerBGWidth = 1057;
					this._BGController.innerBGHeight = 628;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					// SecPanel is set true, and the recharge panel gets no payload. QUITCZJL below
					// reaches this case through re-entry.
					this.SecPanel = true;
                    this.loadAssetBundle("BMPPanel", new AssetInfo.loadAssetBundleComplete(this.loadBMP), null);
				}
                break;
            case UIMsgType.CLOSECHONGZHIPANEL:
                this.PanelOut(true);
                break;
			case 3587:
				// The bare value 3587 only sets the ghost name between the main character and the
				// current target. Nothing happens without a target.
				if (DisplayMap.mTarget != null)
				{
					DisplayMap.SetGhostName(Global.mInterClient.mMainCharacter, DisplayMap.mTarget);
				}
				break;
			case UIMsgType.SHOW_SPIRIT_PANEL:
				

				if (this.spiritPanel == null)
				{
					this.PanelOut(true);
					// These frame numbers are the same as those of the skill panel.
					this._BGController.center_x = 0f;
					this._BGController.center_y = -5f;
					this._BGController.width = 1136;
					this._BGController.height = 700;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -543f;
					this._BGController.innerBGTopY = 281f;
					this._BGController.innerBGWidth = 1086;
					this._BGController.innerBGHeight = 628;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("SpiritPanel", new AssetInfo.loadAssetBundleComplete(this.loadSPIRIT), null);

				}
                break;
            case UIMsgType.QUITSPIRITPANEL:
                this.PanelOut(true);
                break;
			case UIMsgType.SHOWKFYLPANEL://开服云拉界面
				if (this.kfylPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1122;
					this._BGController.height = 702;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -530f;
					this._BGController.innerBGTopY = 284f;
					this._BGController.innerBGWidth = 1061;
					this._BGController.innerBGHeight = 625;
					this._BGController.SetInnerBG(0f);
					// Several reward and activity panels, starting with this one, pass 1 as the
					// last ShowBG argument, where the main panels pass 0.
					this._BGController.ShowBG(false, false, false, 1);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("KFYL", new AssetInfo.loadAssetBundleComplete(this.loadKFYL), param.msgDirection);
				}
                break;
			case UIMsgType.QUITKFYLPANEL://开服云拉界面
				// Follows the mFromID pattern. The early return for 0 goes to Activity_LiBao on
				// littleMap, and any other value closes the panel only if UIPanelState is still
				// KFYL.
				if (this.kfylPanel != null)
				{
					int mFromID = this.kfylPanel.GetComponent<KFYL>().mFromID;
					if (mFromID != 0)
					{
					}
					else
					{
						this.littleMap.Activity_LiBao();
						return;
					}
					if (UIMsgReceive.UIPanelState == UIMsgReceive.KFYL)
					{
						this.PanelOut(true);
					}
				}
                break;
			case UIMsgType.SHOWZJJNPANEL://冲级奖励界面
				if (this.zjjnPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1111;
					this._BGController.height = 697;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -530f;
					this._BGController.innerBGTopY = 284f;
					this._BGController.innerBGWidth = 1061;
					this._BGController.innerBGHeight = 625;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 1);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("ZJJN", new AssetInfo.loadAssetBundleComplete(this.loadZJJN), param.msgDirection);
				}
                break;
			case UIMsgType.QUITZJJNPANEL://冲级奖励界面
				if (this.zjjnPanel != null)
				{
					int mFromID = this.zjjnPanel.GetComponent<ZJJN>().mFromID;
					// There are three routes. 1 returns to Activity_LiBao, and 2 re-enters uiToui
					// to open the skill panel, whose own PanelOut closes this one. Any other
					// value, 0 included, closes the panel if UIPanelState is still ZJJN. Here 0
					// does not cause an early return, unlike the similar cases.
					if (mFromID == 1)
					{
						this.littleMap.Activity_LiBao();
					}
					else if(mFromID == 2)
                    {
                        InterSource.Msgparam openSkill = new InterSource.Msgparam();
                        openSkill.msgType = UIMsgType.SHOW_SKILL_PANEL;
                        this.uiToui(openSkill);
                    }
                    else
					{
						if (UIMsgReceive.UIPanelState == UIMsgReceive.ZJJN)
						{
							this.PanelOut(true);
						}
					}
				}
				break;
            case UIMsgType.SHOW_ZZHY_PANEL://转职领悟界面
				if (this.zzhyPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1111;
					this._BGController.height = 697;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -530f;
					this._BGController.innerBGTopY = 284f;
					this._BGController.innerBGWidth = 1061;
					this._BGController.innerBGHeight = 625;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 1);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    // The reward panels from KFYL to QHLB share these frame numbers. They differ
                    // only in bundle name, callback and close route.
                    this.loadAssetBundle("ZZHY", new AssetInfo.loadAssetBundleComplete(this.loadZZHY), param.msgDirection);
				}
				break;
			case UIMsgType.QUITZZHYPANEL:
				if (this.zzhyPanel != null)
				{
					// Follows the mFromID pattern, with Activity_LiBao as the destination for 0.
					int mFromID = this.zzhyPanel.GetComponent<ZZHY>().mFromID;
					if (mFromID != 0)
					{
					}
					else
					{
						this.littleMap.Activity_LiBao();
						return;
					}
					if (UIMsgReceive.UIPanelState == UIMsgReceive.ZZHY)
					{
						this.PanelOut(true);
					}
				}
				break;
			case UIMsgType.SHOW_ZGBQ_PANEL:
				if (this.zgbqPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1111;
					this._BGController.height = 697;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -530f;
					this._BGController.innerBGTopY = 284f;
					this._BGController.innerBGWidth = 1061;
					this._BGController.innerBGHeight = 625;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 1);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("ZGBQ", new AssetInfo.loadAssetBundleComplete(this.loadZGBQ), param.msgDirection);
				}
				break;
			case UIMsgType.QUITZGBQPANEL:
				if (this.zgbqPanel != null)
				{
					// Follows the mFromID pattern, but 0 sends the player to Activity_ChongZhi
					// instead of Activity_LiBao.
					int mFromID = this.zgbqPanel.GetComponent<ZGBQ>().mFromID;
					if (mFromID != 0)
					{
					}
					else
					{
						this.littleMap.Activity_ChongZhi();
						return;
					}
					if (UIMsgReceive.UIPanelState == UIMsgReceive.ZGBQ)
					{
						this.PanelOut(true);
					}
				}
				break;
			case UIMsgType.SHOW_QWFW_PANEL://全网服务界面
				if (this.qwfwPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1111;
					this._BGController.height = 697;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -530f;
					this._BGController.innerBGTopY = 284f;
					this._BGController.innerBGWidth = 1061;
					this._BGController.innerBGHeight = 625;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 1);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("QWFW", new AssetInfo.loadAssetBundleComplete(this.loadQWFW), param.msgDirection);
				}
				break;
			case UIMsgType.QUITQWFWPANEL:
				if (this.qwfwPanel != null)
				{
					// Follows the mFromID pattern, with Activity_LiBao as the destination for 0.
					int mFromID = this.qwfwPanel.GetComponent<QWFW>().mFromID;
					if (mFromID != 0)
					{
					}
					else
					{
						this.littleMap.Activity_LiBao();
						return;
					}
					if (UIMsgReceive.UIPanelState == UIMsgReceive.QWFW)
					{
						this.PanelOut(true);
					}
				}
				break;
			case UIMsgType.SHOWQHLBPANEL://全服礼包界面
				if (this.qhlbPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1111;
					this._BGController.height = 697;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -530f;
					this._BGController.innerBGTopY = 284f;
					this._BGController.innerBGWidth = 1061;
					this._BGController.innerBGHeight = 625;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 1);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("QHLB", new AssetInfo.loadAssetBundleComplete(this.loadQHLB), param.msgDirection);
				}
				break;
			case UIMsgType.QUITQHLBPANEL://全服礼包界面
				if (this.qhlbPanel != null)
				{
					// Follows the mFromID pattern, with Activity_ChongZhi as the destination for
					// 0.
					int mFromID = this.qhlbPanel.GetComponent<QHLB>().mFromID;
					if (mFromID != 0)
					{
					}
					else
					{
						this.littleMap.Activity_ChongZhi();
						return;
					}
					if (UIMsgReceive.UIPanelState == UIMsgReceive.QHLB)
					{
						this.PanelOut(true);
					}
				}
				break;
			case UIMsgType.ADDACTIVITYTIPS://活动提示窗口界面
				// Tip panels do not use PanelOut. TipsPanelState is set and the tip's id appended
				// to TipsNum before SetTipsPanel, which works from that state. The null guard
				// makes a second request while the tip is shown do nothing.
				if (this.activityTipsPanel == null)
				{
					this.TipsPanelState = UIMsgReceive.ACTIPS;
					this.TipsNum.Add(UIMsgReceive.ACTIPS);
					this.SetTipsPanel(param.param);
				}
				break;
			case UIMsgType.CLOSEACTIVITYTIPS:
				// An optional bool payload overrides gcClean. After ClosePanel, the chat's
				// isShowingActTip flag is cleared, so the chat can show another activity tip.
				if (param.param != null)
				{
					gcClean = (bool)param.param;
				}
				this.ClosePanel(UIMsgReceive.ACTIPS, gcClean);
				_ChatMessage.isShowingActTip = false;
				break;
			case UIMsgType.ADDACTIVATETIPS:
				// This case toggles: if the tip is already shown, the same request closes it with
				// gcClean true instead of opening a second one.
				if (this.activateTipsPanel == null)
				{
					this.TipsPanelState = UIMsgReceive.AVATIPS;
					this.TipsNum.Add(UIMsgReceive.AVATIPS);
					this.SetTipsPanel(param.param);
				}
				else
				{
					this.ClosePanel(UIMsgReceive.AVATIPS, true);
				}
				break;
			case UIMsgType.CLOSEACTIVATETIPS:
				this.ClosePanel(UIMsgReceive.AVATIPS, gcClean);
				break;
			case UIMsgType.ADDEQUIPTIPS:
				// If the tip already exists, it is refreshed with the new payload through
				// ShowEquipTips and then closed through ClosePanel with gcClean true. TipsNum is
				// not extended in that branch.
				if (this.equipTipsPanel == null)
				{
					this.TipsPanelState = UIMsgReceive.EQTIPS;
					this.TipsNum.Add(UIMsgReceive.EQTIPS);
					this.SetTipsPanel(param.param);
				}
				else
				{
					this.equipTipsPanel.GetComponent<EquipTips>().ShowEquipTips(param.param);
					this.ClosePanel(UIMsgReceive.EQTIPS, true);
				}
				break;
			case UIMsgType.CLOSEEQUIPTIPS:
				this.ClosePanel(UIMsgReceive.EQTIPS, gcClean);
				break;
			case UIMsgType.ADDTASKTIPS:
				// There is no guard. Each request appends TSTIPS to TipsNum and builds another
				// tip, so several task tips can be shown at once. BACKLOGIN, BACKSELECTCHAR and
				// ChANGEMAP clear them through mTSTIPSList.
				this.TipsPanelState = UIMsgReceive.TSTIPS;
				this.TipsNum.Add(UIMsgReceive.TSTIPS);
				this.SetTipsPanel(param.param);
				break;
			case UIMsgType.CLOSETASKTIPS:
				this.ClosePanel(UIMsgReceive.TSTIPS, gcClean);
				break;
			case UIMsgType.ADDCHANGITEMTIPS:
				// While the special new-function tip is on screen, change-item tips are ignored.
				// An existing change-item tip is clicked through with ChangeItem_Click before a
				// new one is set up.
				if (this.mNewFunctionTipsSpecial != null)
				{
					return;
				}
				if (this.changItemTipsPanel != null)
				{
					this.changItemTipsPanel.GetComponent<ChangItemTips>().ChangeItem_Click();
				}
				this.TipsPanelState = UIMsgReceive.CITIPS;
				this.TipsNum.Add(UIMsgReceive.CITIPS);
				// This case passes the whole Msgparam to SetTipsPanel, where the other tip cases
				// pass param.param.
				this.SetTipsPanel(param);
				break;
			case UIMsgType.CLOSECHANGITEMTIPS:
				this.ClosePanel(UIMsgReceive.CITIPS, gcClean);
				break;
			case UIMsgType.ADDVIPALERTTIPS:
				if (this.vipalertPanel == null)
				{
					this.TipsPanelState = UIMsgReceive.VIPALERT;
					this.TipsNum.Add(UIMsgReceive.VIPALERT);
					this.SetTipsPanel(param.param);
				}
				break;
			case UIMsgType.CLOSEVIPALERTTIPS:
				this.ClosePanel(UIMsgReceive.VIPALERT, gcClean);
				break;
			case UIMsgType.ADDHDTSTIPS:
				// A shown HDTS tip is closed first and then rebuilt, so the newest message
				// replaces the old one. TipsNum gains HDTSMSG on each request.
				if (this.hdtsPanel != null)
				{
					this.ClosePanel(UIMsgReceive.HDTSMSG, gcClean);
				}
				this.TipsPanelState = UIMsgReceive.HDTSMSG;
				this.TipsNum.Add(UIMsgReceive.HDTSMSG);
				this.SetTipsPanel(param.param);
				break;
			case UIMsgType.CLOSEHDTSTIPS:
				this.ClosePanel(UIMsgReceive.HDTSMSG, gcClean);
				break;
			case UIMsgType.CLOSEREBORNSUCCESSTIPS:
				// This always frees assets (true), whatever the message carries.
				this.ClosePanel(UIMsgReceive.ZHUANSHENSUCESS, true);
				break;
			// SHOWRCHDPANEL and QUITRCHDPANEL are matched and ignored.
			case UIMsgType.SHOWRCHDPANEL:
                break;
			case UIMsgType.QUITRCHDPANEL:
				break;
			case UIMsgType.SHOWTESEWANFAPANEL://特色玩法的界面
				if (this.tesewanfaPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1115;
					this._BGController.height = 668;
					this._BGController.innerToTop = 114;
					this._BGController.innerBGLeftX = -532f;
					this._BGController.innerBGTopY = 220f;
					this._BGController.innerBGWidth = 1065;
					this._BGController.innerBGHeight = 546;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
					// param.param must be a boxed int. TeseOrBoss is set before the XML coroutine
					// starts and before the bundle load, so both can read it.
					this.TeseOrBoss = (int)param.param;
					// The XML coroutine and the bundle load run side by side. The order in which
					// they finish is not set by this code.
					base.StartCoroutine(this.loadTesewanfaXml());
					this.loadAssetBundle("TeseWanfaPanel", new AssetInfo.loadAssetBundleComplete(this.loadTesewanfaPanel), param.msgDirection);
				}
				break;
			case UIMsgType.QUITTESEWANFAPANEL:
				// Quitting this panel only calls littleMap.Activity. PanelOut is not called here.
				this.littleMap.Activity();
				break;
			case UIMsgType.SHOWBOSSPANEL://boss界面的打开
				if (this.BOSSPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1115;
					this._BGController.height = 668;
					this._BGController.innerToTop = 114;
					this._BGController.innerBGLeftX = -532f;
					this._BGController.innerBGTopY = 220f;
					this._BGController.innerBGWidth = 1065;
					this._BGController.innerBGHeight = 546;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
					this.TeseOrBoss = (int)param.param;
					base.StartCoroutine(this.loadBossXml());
                    // The boss screen loads the same TeseWanfaPanel bundle as the feature screen
                    // but builds it through loadBossPanel, with loadBossXml as its data coroutine.
                    this.loadAssetBundle("TeseWanfaPanel", new AssetInfo.loadAssetBundleComplete(this.loadBossPanel), param.msgDirection);
				}
				break;
			case UIMsgType.QUITBOSSPANEL://boss界面的关闭
				if (this.BOSSPanel != null)
				{
					int mFromID = this.BOSSPanel.GetComponent<TesewanfaPanel>().mFromID;
					// Unlike the other quit cases, 0 is the value that closes here, when
					// UIPanelState is BOSSITEM. 1 returns to littleMap.Activity, and any other
					// value does nothing.
					switch (mFromID)
					{
					    case 0:                                                
                            if (UIMsgReceive.UIPanelState == UIMsgReceive.BOSSITEM)
						    {
							    this.PanelOut(true);
						    }
						    break;
					    case 1:
						    this.littleMap.Activity();
						    break;
					}
				}
				break;
			case UIMsgType.SHOW_7DAY_PANEL://7天登陆打开界面
				if (this.sevendayPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1146;
					this._BGController.height = 676;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -548f;
					this._BGController.innerBGTopY = 273f;
					this._BGController.innerBGWidth = 1096;
					this._BGController.innerBGHeight = 604;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 1);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("7DayPanel", new AssetInfo.loadAssetBundleComplete(this.loadSEVENDAY), param.msgDirection);
				}
				break;
			case UIMsgType.QUIT7DAYPANEL:
				if (this.sevendayPanel != null)
				{
					// Follows the mFromID pattern, with Activity_FuLi as the destination for 0.
					int mFromID = this.sevendayPanel.GetComponent<SevenDay>().mFromID;
					if (mFromID != 0)
					{
					}
					else
					{
						this.littleMap.Activity_FuLi();
						return;
					}
					if (UIMsgReceive.UIPanelState == UIMsgReceive.SEVENDAY)
					{
						this.PanelOut(true);
					}
				}
				break;
			case UIMsgType.SHOW_CZJL:
				if (this.CzJlPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1146;
					this._BGController.height = 676;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -548f;
					this._BGController.innerBGTopY = 273f;
					this._BGController.innerBGWidth = 1096;
					this._BGController.innerBGHeight = 604;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 1);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    // The whole Msgparam goes to loadCzJl. QUITCZJL below can hand that same
                    // object on to the recharge case.
                    this.loadAssetBundle("CZJiangLiPanel", new AssetInfo.loadAssetBundleComplete(this.loadCzJl),param);
				}
				break;
			case UIMsgType.QUITCZJL:
				if (this.CzJlPanel != null)
				{
					int mFromID = this.CzJlPanel.GetComponent<SevenDayCz>().mFromID;
					// 0 returns to Activity_ChongZhi. 1 retypes the same Msgparam as
					// OPENCHONGZHIPANEL and re-enters uiToui; that case's PanelOut closes this
					// panel, and it does nothing if the recharge panel is already open. Any other
					// value closes the panel when UIPanelState is still CZJL.
					switch (mFromID)
					{
					    case 0:
						    this.littleMap.Activity_ChongZhi();
						    break;
					    case 1:
							    param.msgType = UIMsgType.OPENCHONGZHIPANEL;
							    this.uiToui(param);
						    break;
					    default:
						    if (UIMsgReceive.UIPanelState == UIMsgReceive.CZJL)
						    {
							    this.PanelOut(true);
						    }
						    break;
					}
				}
				break;
            case UIMsgType.SHOW_EVERY_DAY_PANEL://活动领取
                   if (this.everydayPanel == null)
                   {
				       this.PanelOut(true);
				       this._BGController.center_x = 0f;
				       this._BGController.center_y = 0f;
				       this._BGController.width = 1111;
				       this._BGController.height = 670;
				       this._BGController.innerToTop = 124;
				       this._BGController.innerBGLeftX = -530f;
				       this._BGController.innerBGTopY = 201f;
				       this._BGController.innerBGWidth = 1061;
				       this._BGController.innerBGHeight = 518;
				       // SetInnerBG receives 65 here, while other panels pass 0. SecPanel is not
				       // set in this case, so it keeps the value left by the last case that set
				       // it.
				       this._BGController.SetInnerBG(65f);
				       this._BGController.ShowBG(false, false, false, 0);
				       this._BGController.ChangeInnerBG("1-8-BG_0");
				       this.JiaZai.SetActive(true);
				       this.loadAssetBundle("SignInPanel", new AssetInfo.loadAssetBundleComplete(this.loadEVERYDAY), param.msgDirection);
                   }
                   break;
            case UIMsgType.QUITEVERYDAYPANEL:
				if (this.mSignIn != null)
				{
					// This case reads mFromID from the mSignIn component instead of calling
					// GetComponent on everydayPanel. It then follows the mFromID pattern with
					// Activity_FuLi as the destination for 0.
					int mFromID = this.mSignIn.mFromID;
					if (mFromID != 0)
					{
					}
					else
					{
						this.littleMap.Activity_FuLi();
						return;
					}
					if (UIMsgReceive.UIPanelState == UIMsgReceive.EVERYDAY)
					{
						this.PanelOut(true);
					}
				}
				break;
            case UIMsgType.SHOW_FULI_PANEL:
                // param.param must be a boxed int. When ShowJiHuo is 1, a request for state 1 is
                // dropped.
                if (this.ShowJiHuo == 1 && (int)param.param == 1)
                {
                    return;
                }
                
				// The panel is also rebuilt when it is open but shows a different State than the
				// one asked for. Switching tabs through this message therefore reloads the whole
				// bundle.
				if (this.fuliPanel == null || (this.fuliPanel != null && this.fuliPanel.GetComponent<Fuli>().State != (int)param.param))
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1146;
					this._BGController.height = 658;
					this._BGController.innerToTop = 120;
					this._BGController.innerBGLeftX = -548f;
					this._BGController.innerBGTopY = 208f;
					this._BGController.innerBGWidth = 1096;
					this._BGController.innerBGHeight = 530;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 1);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("FULIPanel", new AssetInfo.loadAssetBundleComplete(this.loadFULI), param);
				}
                break;
            case UIMsgType.QUITFULIPANEL:
				if (this.fuliPanel != null)
				{
					// Follows the mFromID pattern, with Activity_FuLi as the destination for 0.
					int mFromID = this.fuliPanel.GetComponent<Fuli>().mFromID;
					if (mFromID != 0)
					{
					}
					else
					{
						this.littleMap.Activity_FuLi();
						return;
					}
					if (UIMsgReceive.UIPanelState == UIMsgReceive.FULI)
					{
						this.PanelOut(true);
					}
				}
				break;
            case UIMsgType.SHOWJYPANEL:
				if (this.JYPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1146;
					this._BGController.height = 677;
					this._BGController.innerToTop = 70;
					this._BGController.innerBGLeftX = -548f;
					this._BGController.innerBGTopY = 268f;
					this._BGController.innerBGWidth = 1096;
					this._BGController.innerBGHeight = 599;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 1);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("9UGiftPanel", new AssetInfo.loadAssetBundleComplete(this.loadJY), null);
				}
                break;
            case UIMsgType.QUITJYPANEL:
				// Quitting this panel only calls littleMap.Activity.
				this.littleMap.Activity();
                break;
            case UIMsgType.SHOWSIHUOPANEL:
				if (this.SIHUOPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					// This frame is much smaller than the others. Its inner area is roughly
					// centred too: -383 is half of the 766 inner width.
					this._BGController.width = 816;
					this._BGController.height = 382;
					this._BGController.innerToTop = 65;
					this._BGController.innerBGLeftX = -383f;
					this._BGController.innerBGTopY = 126f;
					this._BGController.innerBGWidth = 766;
					this._BGController.innerBGHeight = 309;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("SiHuoPanel", new AssetInfo.loadAssetBundleComplete(this.loadSIHUO), param.param);
				}
                break;
            case UIMsgType.QUITSIHUOPANEL:
				// The player is sent to Activity_LiBao only while UIPanelState is SIHUO. Otherwise
				// the request does nothing.
				if (UIMsgReceive.UIPanelState == UIMsgReceive.SIHUO)
				{
					this.littleMap.Activity_LiBao();
				}
                break;
            case UIMsgType.SHOW_JIJIN_PANEL:
				
				if (this.jijinPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1111;
					this._BGController.height = 687;
					this._BGController.innerToTop = 63;
					this._BGController.innerBGLeftX = -530f;
					this._BGController.innerBGTopY = 280f;
					this._BGController.innerBGWidth = 1061;
					this._BGController.innerBGHeight = 616;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 1);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("JiJinPanel", new AssetInfo.loadAssetBundleComplete(this.loadJIJIN), param.msgDirection);
				}
                break;
            case UIMsgType.QUITJIJINPANEL:
				if (this.jijinPanel != null)
				{
					// Follows the mFromID pattern, with Activity_LiBao as the destination for 0.
					int mFromID = this.jijinPanel.GetComponent<JiJin>().mFromID;
					if (mFromID != 0)
					{
					}
					else
					{
						this.littleMap.Activity_LiBao();
						return;
					}
					if (UIMsgReceive.UIPanelState == UIMsgReceive.JIJIN)
					{
						this.PanelOut(true);
					}
				}
                break;
            case UIMsgType.SHOW_SHENQI_PANEL:
                if (this.shenqiPanel == null)
                {
                    this.PanelOut(true);
                    this._BGController.center_x = 0f;
                    this._BGController.center_y = 0f;
                    this._BGController.width = 1135;
                    this._BGController.height = 670;
                    this._BGController.innerToTop = 110;
                    this._BGController.innerBGLeftX = -542f;
                    this._BGController.innerBGTopY = 225f;
                    this._BGController.innerBGWidth = 1085;
                    this._BGController.innerBGHeight = 552;
                    this._BGController.SetInnerBG(0f);
                    this._BGController.ShowBG(false, false, false, 0);
                    this._BGController.ChangeInnerBG("1-8-BG_0");
                    this.JiaZai.SetActive(true);
                    this.SecPanel = true;
                    this.loadAssetBundle("SQSJPanel", new AssetInfo.loadAssetBundleComplete(this.loadSHENQI), param);
                }
                break;
            case UIMsgType.QUITSHENQIPANEL:
				if (this.shenqiPanel != null)
				{
					int mFromID = this.shenqiPanel.GetComponent<ShenQiShenJia>().mFromID;
					// 3 returns to Activity_LiBao and 2 asks for the Vcoin shop list. Any other
					// value, 0 included, closes the panel if UIPanelState is still SHENQI.
					switch (mFromID)
					{
					case 3:
						this.littleMap.Activity_LiBao();
						break;
					case 2:
						Global.mInterClient.VcoinShopList(0, 0);
						break;
					default:
						if (UIMsgReceive.UIPanelState == UIMsgReceive.SHENQI)
						{
							this.PanelOut(true);
						}
						break;
					}
				}
                break;

            case UIMsgType.SHOWSHOUCHONGPANEL:
				if (this.shouchongPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1111;
					this._BGController.height = 697;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -530f;
					this._BGController.innerBGTopY = 284f;
					this._BGController.innerBGWidth = 1061;
					this._BGController.innerBGHeight = 625;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 1);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("shouchongPanel", new AssetInfo.loadAssetBundleComplete(this.loadSHOUCHONG), param.msgDirection);
				}
                break;
            case UIMsgType.QUITSHOUCHONGPANEL:
				if (this.shouchongPanel != null)
				{
					// Follows the mFromID pattern, with littleMap.Activity as the destination for
					// 0.
					int mFromID = this.shouchongPanel.GetComponent<ShouChong>().mFromID;
					if (mFromID != 0)
					{
					}
					else
					{
						this.littleMap.Activity();
						return;
					}
					if (UIMsgReceive.UIPanelState == UIMsgReceive.SHOUCHONG)
					{
						this.PanelOut(true);
					}
				}
                break;
            // SHOWSVIPPANEL and QUITSVIPPANEL are matched and ignored.
            case UIMsgType.SHOWSVIPPANEL:
                break;
            case UIMsgType.QUITSVIPPANEL:
                break;
            case UIMsgType.SHOW_CHAO_ZHI_PANEL:
				if (this.chaozhiPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1111;
					this._BGController.height = 697;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -530f;
					this._BGController.innerBGTopY = 284f;
					this._BGController.innerBGWidth = 1061;
					this._BGController.innerBGHeight = 625;
					this._BGController.SetInnerBG(0f);
					this._BGController.ShowBG(false, false, false, 1);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("chaozhiPanel", new AssetInfo.loadAssetBundleComplete(this.loadCHAOZHI), param.msgDirection);
				}
                break;
            case UIMsgType.QUITCHAOZHIPANEL:
				if (this.chaozhiPanel != null)
				{
					// Follows the mFromID pattern, with Activity_ChongZhi as the destination for
					// 0.
					int mFromID = this.chaozhiPanel.GetComponent<ChaoZhiHaoLi>().mFromID;
					if (mFromID != 0)
					{
					}
					else
					{
						this.littleMap.Activity_ChongZhi();
						return;
					}
					if (UIMsgReceive.UIPanelState == UIMsgReceive.CHAOZHI)
					{
						this.PanelOut(true);
					}
				}
                break;
            case UIMsgType.OPENBONUS:
				if (this.bonusPanel == null)
				{
					this.PanelOut(true);
					// Only the centre and outer size are set here. The inner-area fields keep the
					// values left by whichever panel last set them.
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 1127;
					this._BGController.height = 706;
					this._BGController.ShowBG(true, false, false, 0);
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("BonusPanel", new AssetInfo.loadAssetBundleComplete(this.loadBONUS), null);
				}
                break;
			case UIMsgType.CLOSEBONUS:
				if (this.bonusPanel != null)
				{
					TreasureDig treasureDig = this.bonusPanel.GetComponent<TreasureDig>();
					// If the main bonus view is showing, the whole panel closes. Otherwise the
					// sub-view is dismissed with BackToBonusPanel and the panel stays open.
					if (treasureDig.BonusPanel.activeSelf)
					{
						this.PanelOut(true);
						return;
					}
					treasureDig.BackToBonusPanel();
				}
                break;
            case UIMsgType.OPENBONUSDEPOT:
				if (this.bonusdepotPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = -7f;
					this._BGController.width = 1113;
					this._BGController.height = 680;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -540f;
					this._BGController.innerBGTopY = 267f;
					this._BGController.innerBGWidth = 1065;
					this._BGController.innerBGHeight = 608;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("BonusDepotPanel", new AssetInfo.loadAssetBundleComplete(this.loadBONUSDEPOT), null);
				}
                break;
            case UIMsgType.CLOSEBONUSDEPOT:
                // Closing the depot reopens the bonus panel through re-entry and carries the
                // payload along. OPENBONUS does not read param.param, so the payload is not used
                // there.
                this.PanelOut(true);
                InterSource.Msgparam openBonusFromDepot = new InterSource.Msgparam();
                openBonusFromDepot.msgType = UIMsgType.OPENBONUS;
                openBonusFromDepot.param = param.param;
                this.uiToui(openBonusFromDepot);
                break;
            case UIMsgType.SHOWBONUSITEM:
                if (this.BonusItemPanel == null)
                {
                    this.PanelOut(true);
                    this._BGController.center_x = 0f;
                    this._BGController.center_y = -7f;
                    this._BGController.width = 1113;
                    this._BGController.height = 680;
                    this._BGController.innerToTop = 64;
                    this._BGController.innerBGLeftX = -531f;
                    this._BGController.innerBGTopY = 269f;
                    this._BGController.innerBGWidth = 1063;
                    this._BGController.innerBGHeight = 608;
                    this._BGController.ShowBG(false, false, false, 0);
                    this._BGController.ChangeInnerBG("1-8-BG_0");
                    this.JiaZai.SetActive(true);
                    this.SecPanel = true;
                    this.loadAssetBundle("BonusItemPanel", new AssetInfo.loadAssetBundleComplete(this.loadBONUSITEM), param.param);
                }
                break;
			case UIMsgType.QUITBONUSITEM:
                this.PanelOut(true);
                // This follows the same route back to the bonus panel as CLOSEBONUSDEPOT.
                InterSource.Msgparam openBonusFromItem = new InterSource.Msgparam();
                openBonusFromItem.msgType = UIMsgType.OPENBONUS;
                openBonusFromItem.param = param.param;
                this.uiToui(openBonusFromItem);
                break;
            // WINDOW_CLOSETOAST and WINDOW_CLOSENPCSHOP both just call PanelOut.
            case UIMsgType.WINDOW_CLOSETOAST:
                this.PanelOut(true);
                break;
            case UIMsgType.WINDOW_CLOSENPCSHOP:
                this.PanelOut(true);
                break;
            case UIMsgType.SHOWMALLPANEL:
                if (this.mallPanel == null)
                {
                    // The mall does not touch the frame and does not show JiaZai. Its bundle is
                    // expected to carry its own layout.
                    this.PanelOut(true);
                    this.SecPanel = true;
                    this.loadAssetBundle("MallPanel", new AssetInfo.loadAssetBundleComplete(this.loadMALL), param.param);
                }
                break;
            case UIMsgType.QUITMALLPANEL:
                this.PanelOut(true);
                break;
            case UIMsgType.SHOWCHATPANEL:
                
				if (this.chatPanel == null)
				{
					this.PanelOut(true);
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("ChattingPanel", new AssetInfo.loadAssetBundleComplete(this.loadChat), param.param);
				}
                break;
            case UIMsgType.QUITCHATPANEL:
				this.PanelOut(true);
				// After the chat panel closes, OpenChatButton brings back the chat entry.
				this._ChatMessage.OpenChatButton();
                break;
            case UIMsgType.SHOWITEMCHATPANEL:
				// The static flag is set before re-entry and stays set even if SHOWCHATPANEL does
				// nothing because chatPanel is already open.
				UIMsgReceive.isShowEquip = true;
				InterSource.Msgparam openItemChat = new InterSource.Msgparam();
				openItemChat.msgType = UIMsgType.SHOWCHATPANEL;
				openItemChat.param = param.param;
				this.uiToui(openItemChat);
                break;
            case UIMsgType.SHOWPERSONALCHATPANEL:
				// The same applies to isChatPersonal: it is set before the SHOWCHATPANEL re-entry,
				// whether or not a panel gets built.
				UIMsgReceive.isChatPersonal = true;
				InterSource.Msgparam openPersonalChat = new InterSource.Msgparam();
				openPersonalChat.msgType = UIMsgType.SHOWCHATPANEL;
				openPersonalChat.param = param.param;
				this.uiToui(openPersonalChat);
                break;
            case UIMsgType.OPEN_OTHER_PANEL:
                // Building the other player's panel is left to openOtherPlayerPanel, which
                // receives the raw payload.
                this.openOtherPlayerPanel(param.param);
                break;
            case UIMsgType.SHOWSDEPOTPANEL:

				if (this.DepotPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = -7f;
					this._BGController.width = 1113;
					this._BGController.height = 680;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -540f;
					this._BGController.innerBGTopY = 267f;
					this._BGController.innerBGWidth = 1065;
					this._BGController.innerBGHeight = 608;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("DepotPanel", new AssetInfo.loadAssetBundleComplete(this.loadDEPOT), null);
				}
                break;
            case UIMsgType.QUITSDEPOTPANEL:
				this.PanelOut(true);
                break;
			case UIMsgType.SHOWSPRITETOWERPANEL:
				if (this.spriteTowerPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = -7f;
					this._BGController.width = 951;
					this._BGController.height = 602;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -454f;
					this._BGController.innerBGTopY = 232f;
					this._BGController.innerBGWidth = 903;
					this._BGController.innerBGHeight = 530;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("SpriteTower", new AssetInfo.loadAssetBundleComplete(this.loadSpriteTower), param.param);
				}
			break;

			case UIMsgType.QUITSPRITETOWERPANEL:
				this.PanelOut(true);
				break;

			case UIMsgType.SHOWNPCMAPPANEL:
				if (this.npcMapPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = -7f;
					this._BGController.width = 1115;
					this._BGController.height = 668;
					this._BGController.innerToTop = 105;
					this._BGController.innerBGLeftX = -532f;
					this._BGController.innerBGTopY = 222f;
					this._BGController.innerBGWidth = 1065;
					this._BGController.innerBGHeight = 555;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("NpcMapPanel", new AssetInfo.loadAssetBundleComplete(this.loadNpcMap), param.param);
				}
                break;
            case UIMsgType.QUITNPCMAPPANEL:
                 this.PanelOut(true);
                break;
			case UIMsgType.SHOWHOOKPANEL:
				if (this.hookPanel == null)
				{
					// The hook panel opens without PanelOut, so it overlays whatever panel is
					// already shown. QUITHOOKPANEL destroys only this panel.
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("HookPanel", new AssetInfo.loadAssetBundleComplete(this.loadHookPanel), null);
				}
                break;
            case UIMsgType.QUITHOOKPANEL:
                if (this.hookPanel != null)
                {
					UnityEngine.Object.Destroy(this.hookPanel);
					this.hookPanel = null;
					Resources.UnloadUnusedAssets();
                }
                break;
			case UIMsgType.SHOWGIFTPANEL:
				if (this.giftPanel == null)
				{
					this.PanelOut(true);
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("GiftPanel", new AssetInfo.loadAssetBundleComplete(this.loadGiftPanel), null);
				}
                break;
            case UIMsgType.QUITGIFTPANEL:
                this.PanelOut(true);
                break;
            case UIMsgType.OPENACTIVITYPANEL:
                
				// param.param must be a boxed int. The panel is also rebuilt when it is open but
				// _activityController shows another activity type.
				if (this.ActivityPanel == null || (int)this._activityController.mActivityType != (int)param.param)
				{
                    this.PanelOut(true);
                    this._BGController.center_x = 0f;
                    this._BGController.center_y = -20f;
                    this._BGController.width = 1113;
                    this._BGController.height = 630;
                    this._BGController.innerToTop = 68;
                    this._BGController.innerBGLeftX = -532f;
                    this._BGController.innerBGTopY = 220f;
                    this._BGController.innerBGWidth = 1065;
                    this._BGController.innerBGHeight = 548;
                    this._BGController.ShowBG(false, false, false, 1);
                    this._BGController.ChangeInnerBG("1-8-BG_0");
                    this.JiaZai.SetActive(true);
                    this.SecPanel = true;
                    this.loadAssetBundle("ActivityPanel", new AssetInfo.loadAssetBundleComplete(this.loadActivate), param.param);
                }
                break;
            case UIMsgType.QUITACTIVITYPANEL:
                this.PanelOut(true);
                break;
          
            case UIMsgType.SHOWTASKPANEL://任务界面
                if (this.taskPanel == null)
                {
                    this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
                    this._BGController.width = 1000;
					this._BGController.height = 520;
                    this._BGController.innerToTop = 64;
                    this._BGController.innerBGLeftX = -475f;
                    this._BGController.innerBGTopY = 196f;
                    this._BGController.innerBGWidth = 942;
                    this._BGController.innerBGHeight = 438;
                    this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
                    this.JiaZai.SetActive(true);
                    this.SecPanel = true;
                    // Unlike the other panels, the task panel is built at once from Resources
                    // instead of through a bundle. Because nothing is pending, the case itself
                    // parents, sizes and positions the panel, sets UIPanelState and turns JiaZai
                    // off again.
                    string taskPanelPath = "GameController/Prefab/Task/TaskPanel";
                    this.taskPanel = UnityEngine.Object.Instantiate(Resources.Load(taskPanelPath,
                                                                typeof(UnityEngine.GameObject)) as UnityEngine.GameObject) as UnityEngine.GameObject;
                    this.taskPanel.transform.parent = this._BGController.transform;
                    this.taskPanel.transform.localScale = UnityEngine.Vector3.one;
                    Global.UIOpenSound();
                    UIMsgReceive.UIPanelState = UIMsgReceive.TASKPANEL;
                    this.taskPanel.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
                    this.JiaZai.SetActive(false);
                }
                break;
            case UIMsgType.QUITTASKPANEL://任务界面
                this.PanelOut(true);
                break;
            case UIMsgType.SHOWDIALOGPANEL:
					
					// This case returns early while the new-function effect or the special
					// new-function tip is showing.
					if (ShortcutBarController.ShowNewFunctionEffect || this.mNewFunctionTipsSpecial != null)
					{
						return;
					}
					// While a guild tip is flagged and shown, dialogs are blocked unless the tip
					// is the LeaveFB type.
					if (this.GuildTipsFlag && this.guildTipsPanel != null)
					{
						if (this.guildTipsPanel.GetComponent<GuildTips>().mType != GuildTips.GuildType.LeaveFB)
						{
							return;
						}
					}
					if (this.transferPanel == null)
					{
                        // When the stored dialog HTML carries this marker, the NPC name is
                        // replaced, the payload becomes that HTML and any item tip is closed. The
                        // branches below then work on it.
                        if (_xmlDataParse.mDialogHtml.Contains("覆盖当前状态"))
                        {
                            _xmlDataParse.mTalkNPCName = "使用物品";
                            param.param = _xmlDataParse.mDialogHtml;
                            itemTipPanel.CloseTip();
                        }
       
						string dialogText = param.param as string;
						// A dialog that contains <taskroot> goes to _dialogController, fed with
						// _xmlDataParse.mDialogHtml rather than the payload. PanelOut(false) is
						// used here, while most panels call PanelOut(true).
						if (this._dialogController != null&& dialogText.IndexOf("<taskroot>") >= 0)
						{
							this.PanelOut(false);
							UIMsgReceive.UIPanelState = UIMsgReceive.DIALOGPANEL;
							this._dialogController.gameObject.SetActive(true);
							this._dialogController.StartInsertData(_xmlDataParse.mDialogHtml);
						}
						else if (dialogText.IndexOf("<window>") >= 0)
						{
							// A <window> dialog needs a current target. Without one, break leaves
							// the whole switch and no dialog is shown.
							if (DisplayMap.mTarget == null)
							{
								break;
							}
							this.PanelOut(false);
							UIMsgReceive.UIPanelState = UIMsgReceive.DIALOGPANEL;
							// The special dialog is moved to z -55 before it is shown, and its
							// text comes from the payload instead of mDialogHtml.
							this._dialogControllerSpecial.gameObject.transform.localPosition = new Vector3(0f,0f,-55);
							this._dialogControllerSpecial.gameObject.SetActive(true);
							this._dialogControllerSpecial.StartLoad(param.param as string);
						}
						else
						{
							// Any other dialog is routed by the NPC name that _xmlDataParse
							// recorded. The first name opens TransferPanel with a boxed 0 as
							// payload, and the second loads its own bundle and passes
							// _xmlDataParse itself. Any other name falls back to the normal dialog
							// controller.
							switch (_xmlDataParse.mTalkNPCName)
							{
							case "传送员":
								this.PanelOut(false);
								this.JiaZai.SetActive(true);
								UIMsgReceive.UIPanelState = UIMsgReceive.TRANSFER;
								this.SecPanel = true;
                                this.loadAssetBundle("TransferPanel", new AssetInfo.loadAssetBundleComplete(this.loadTransferPanel), 0);
								break;
							case "转生使者":
								this.PanelOut(true);
								this.JiaZai.SetActive(true);
                                this.loadAssetBundle("ZhuanShengShiZhe", new AssetInfo.loadAssetBundleComplete(this.loadZhuanShengShiZhe), this._xmlDataParse);
								break;
							default:
								this.PanelOut(true);
								UIMsgReceive.UIPanelState = UIMsgReceive.DIALOGPANEL;
								this._dialogController.gameObject.SetActive(true);
								this._dialogController.StartInsertData(_xmlDataParse.mDialogHtml);
								break;
							}
						}
					}
                break;
            case UIMsgType.QUITDIALOGPANEL:
					// Only one of the two dialog controllers is expected to be active. Whichever
					// one is active is hidden and UIPanelState reset to 0. The task dialog branch
					// also clears DisplayMap.mIsDoingTask.
					if (this._dialogController.gameObject.activeSelf)
					{
						this._dialogController.CleanData();
						this._dialogController.gameObject.SetActive(false);
						UIMsgReceive.UIPanelState = 0;
						// When DisplayMap.mShowXunzhang is set, the chat's item display panel is
						// destroyed together with the task dialog.
						if (DisplayMap.mShowXunzhang)
						{
							if (this._ChatMessage.ShowItemPanel != null)
							{
								UnityEngine.Object.Destroy(this._ChatMessage.ShowItemPanel);
								this._ChatMessage.ShowItemPanel = null;
							}
						}
						DisplayMap.mIsDoingTask = false;
					}
					else if (this._dialogControllerSpecial.gameObject.activeSelf)
					{
						this._dialogControllerSpecial.gameObject.SetActive(false);
						UIMsgReceive.UIPanelState = 0;
					}
					// Unused assets are released even when neither dialog was active.
					Resources.UnloadUnusedAssets();
                break;
			case UIMsgType.UPDATETASKDATA://重新加载dialog内容
					// The task data is refreshed first. The task panel is redrawn only if it is
					// open, through a re-entry with UPDATETASKUI.
					this._xmlDataParse.UpdateTaskData();
                    if (this.taskPanel != null)
					{
						InterSource.Msgparam updateTaskUi = new InterSource.Msgparam();
						updateTaskUi.msgType = UIMsgType.UPDATETASKUI;
						this.uiToui(updateTaskUi);
					}
                break;
            case UIMsgType.UPDATETASKUI://更新任务界面
				if (this.taskPanel != null)
				{
					this.taskPanel.GetComponent<TaskController>().UpdateTaskUI();
				}
                break;
			case UIMsgType.UPDATEDIALOGUI:
				// The dialog controller is only null-checked before its redraw. It is not checked
				// for being active.
				if(this._dialogController != null)
				{
					this._dialogController.UpdateDialogUI();
				}
             
                break;
			case UIMsgType.SHOWEMAILPANEL:
				if (this.emailPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = 0f;
					this._BGController.width = 575;
					this._BGController.height = 668;
					this._BGController.innerToTop = 62;
					this._BGController.innerBGLeftX = -262f;
					this._BGController.innerBGTopY = 267f;
					this._BGController.innerBGWidth = 525;
					this._BGController.innerBGHeight = 593;
					this._BGController.SetInnerBG(0f);
					// The mail frame is placed at the left anchor plus 287, about half its 575
					// width, and is not tweened, unlike the friends panel. JiaZai is not shown.
					this.Windows_BG.transform.localPosition = new Vector3(this.leftAnchor.transform.localPosition.x + 287f, 0f, 0f);
					this._BGController.ShowBG(false, false, false, 0);
					this.SecPanel = true;
                    this.loadAssetBundle("EmailPanel", new AssetInfo.loadAssetBundleComplete(this.loadEMAIL), param.msgDirection);
				}
                break;
			case UIMsgType.QUITEMAILPANEL:
			{
				if (this.emailPanel != null)
				{
					// Follows the mFromID pattern, with littleMap.Activity as the destination for
					// 0.
					int mFromID = this.emailPanel.GetComponent<EmailController>().mFromID;
					if (mFromID != 0)
					{
					}
					else
					{
						this.littleMap.Activity();
						return;
					}
					if (UIMsgReceive.UIPanelState == UIMsgReceive.EMAIL)
					{
						this.PanelOut(true);
					}
				}
                break;
            }
            case UIMsgType.BGPANEL:
                if (this.bgPanel == null)
                {
                    // The background panel is opened through OpenLoginUI without a payload and
                    // without touching mLoginUIState.
                    OpenLoginUI(BGPANEL, null);
                }
                break;
            case UIMsgType.QUITBGPANEL:
                if (this.bgPanel != null)
                {
                    // An optional bool payload decides whether assets are freed when the
                    // background closes.
                    gcClean = true;
                    if (param.param != null)
                    {
                        gcClean = (bool)param.param;
                    }
                    this.ClosePanel(UIMsgReceive.BGPANEL, gcClean);
                }
                break;
            case UIMsgType.LOGINPANEL:
                if (this.loginPanel == null)
                {
					// The login screens replace one another: the screen recorded in mLoginUIState
					// is closed, the new state recorded, then the new screen opened.
					// SELECTCHARACTERPANEL, CREATECHARACTERPANEL and the network tips below follow
					// the same order.
					this.ClosePanel(this.mLoginUIState, true);
					this.mLoginUIState = UIMsgReceive.LOGINPANEL;
                    this.OpenLoginUI(UIMsgReceive.LOGINPANEL, param.param);
                }
                else
                {
                    // If the login panel is already open, it is set up again with the payload as
                    // ServerData. A payload of another type turns into null through "as".
                    Login login = this.loginPanel.GetComponent<Login>();
                    if (param.param != null)
                    {
                        ServerData serverData = param.param as ServerData;
                        login.Init(serverData);
                    }
                    else
                    {
                        login.Init(null);
                    }
                }
                break;
            case UIMsgType.QUITLOGINPANEL:
                if (this.loginPanel != null)
                {
                    this.ClosePanel(UIMsgReceive.LOGINPANEL, true);
                    if (this.bgPanel != null)
                    {
                        // After login closes, the background is hidden and the controller's static
                        // background shown instead.
                        this.bgPanel.SetActive(false);
                    }
                    _LoginController.ShowStaticBG();
                }
                break;
            case UIMsgType.CLOSEAIFENGLOGIN:
				// Closes through ClosePanel without checking first whether the panel is present.
				this.ClosePanel(UIMsgReceive.AIFENGLOGIN, true);
                break;
            case UIMsgType.SELECTCHARACTERPANEL:
                if (this.selectCharacterPanel == null)
                {
					this.ClosePanel(this.mLoginUIState, true);
					this.mLoginUIState = UIMsgReceive.SELECTCHAR;
                    this.OpenLoginUI(UIMsgReceive.SELECTCHAR, param.param);
                }
                break;
            case UIMsgType.QUITSELECTCHARACTERPANEL:
                if (this.selectCharacterPanel != null)
                {
                    // JiaZai is turned off before the character screen closes.
                    this.JiaZai.SetActive(false);
                    this.ClosePanel(UIMsgReceive.SELECTCHAR, true);
                    if (this.bgPanel != null)
                    {
                        this.bgPanel.SetActive(false);
                    }
                }
                break;
            case UIMsgType.CREATECHARACTERPANEL:
                if (this.createCharacterPanel == null)
                {
					this.ClosePanel(this.mLoginUIState, true);
					this.mLoginUIState = UIMsgReceive.CREATECHAR;
                    this.OpenLoginUI(UIMsgReceive.CREATECHAR, param.param);
                }
                break;
            case UIMsgType.QUITCREATECHARACTERPANEL:
                if (this.createCharacterPanel != null)
                {
                    this.ClosePanel(UIMsgReceive.CREATECHAR, true);
                    if (this.bgPanel != null)
                    {
                        this.bgPanel.SetActive(false);
                    }
                }
                break;
            case UIMsgType.SELECTSERVERPANEL:
                if (this.selectServerPanel == null)
                {
					// This case records the state but does not close the current login screen
					// first, so the server list opens on top of it.
					this.mLoginUIState = UIMsgReceive.SELECTSERV;
                    this.OpenLoginUI(UIMsgReceive.SELECTSERV, param.param);
                }
                break;
            case UIMsgType.QUITSELECTSERVERPANEL:
                if (this.selectServerPanel != null)
                {
					this.ClosePanel(UIMsgReceive.SELECTSERV, true);
                }
                break;
            case UIMsgType.LOADINGPANEL:
                if (this.loadingPanel == null)
                {
                    this.OpenLoginUI(UIMsgReceive.LOADING, null);
                }
                break;
            case UIMsgType.QUITLOADINGPANEL:
                if (this.loadingPanel != null)
                {
                    gcClean = true;
                    if (param.param != null)
                    {
                        gcClean = (bool)param.param;
                    }
                    this.ClosePanel(UIMsgReceive.LOADING, gcClean);
                }
                // The loading background is destroyed whether or not the loading panel itself was
                // open.
                if (this.loadingBgPanel != null)
                {
                    UnityEngine.Object.Destroy(this.loadingBgPanel);
                    this.loadingBgPanel = null;
                    Resources.UnloadUnusedAssets();
                }
                break;
			case UIMsgType.OPENMAPLOADING:
				// These three cases only set static camera effect state. They load and close
				// nothing.
				GameCameraEffect.Out = true;
				break;
			case UIMsgType.QUITMAPLOADING:
				GameCameraEffect.InMap();
				break;
			case UIMsgType.CANERASHAKE:
				GameCameraEffect.ShakeOpen = true;
				break;
            case UIMsgType.SHOWALERT:
                // The alert is turned into ADDTASKTIPS with the same payload. It is sent through
                // Unity's SendMessage to uiToui on Global.mUIReceive, not through a direct call.
                InterSource.Msgparam addTaskTip = new InterSource.Msgparam();
                addTaskTip.msgType = UIMsgType.ADDTASKTIPS;
                addTaskTip.param = param.param;
                Global.mUIReceive.SendMessage("uiToui", addTaskTip);
                break;
			case UIMsgType.SHOW_LIVENESS_PANEL:
				if (this.livenessPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = -7f;
					this._BGController.width = 1113;
					this._BGController.height = 680;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -520f;
					this._BGController.innerBGTopY = 285f;
					this._BGController.innerBGWidth = 1050;
					this._BGController.innerBGHeight = 648;
					this._BGController.ShowBG(true, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("LivenessPanel", new AssetInfo.loadAssetBundleComplete(this.loadLivenessPanel),param.msgDirection);
				}
				break;
			case UIMsgType.QUITLIVENESSPANEL:
				if (this.livenessPanel != null)
				{
					// Follows the mFromID pattern, with Activity_FuLi as the destination for 0.
					int mFromID = this.livenessPanel.GetComponent<LivenessController>().mFromID;
					if (mFromID != 0)
					{
					}
					else
					{
						this.littleMap.Activity_FuLi();
						return;
					}
					if (UIMsgReceive.UIPanelState == UIMsgReceive.LIVENESS)
					{
						this.PanelOut(true);
					}
				}
                break;
			case UIMsgType.SHOWTRANSFERPANEL:

				if (this.transferPanel == null)
				{
					this.PanelOut(true);
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    // Opened from a message, the transfer panel gets param.param. The dialog route
                    // above passes a boxed 0 instead.
                    this.loadAssetBundle("TransferPanel", new AssetInfo.loadAssetBundleComplete(this.loadTransferPanel), param.param);
				}
				break;
			case UIMsgType.QUITTRANSFERPANEL:
				if (this.transferPanel != null)
				{
					this.PanelOut(true);
				}
				break;
			case UIMsgType.GETUSEID:
			{
				// The payload must be a Dictionary<string, string> with the keys uid, sessionId
				// and pid. A missing key makes the indexer throw KeyNotFoundException before any
				// state changes.
				Dictionary<string, string> sdkData = (Dictionary<string, string>)param.param;
				this._LoginController.SetSDKData(string.Empty, sdkData["uid"], sdkData["sessionId"], sdkData["pid"]);
				// mBgState is set to STATE_LOGIN before the background loads, and the background
				// is loaded only if none exists yet.
				this.mBgState = BgState.STATE_LOGIN;
				if (this.bgPanel == null)
				{
                    this.loadAssetBundle("BgPanel", new AssetInfo.loadAssetBundleComplete(this.loadBgPanel), null);
				}
                break;
            }
            case UIMsgType.FBCOUNTSTOP:
                if (this.fbcounttimePanel != null)
                {
                    FBCOUNTTIME fbCountTime = this.fbcounttimePanel.GetComponent<FBCOUNTTIME>();
                    if (fbCountTime.TimeAnchor != null)
                    {
                        // The time anchor is a separate object, so it is destroyed apart from the
                        // panel. fbcountopenFlag is cleared to match the cleared field.
                        UnityEngine.Object.Destroy(fbCountTime.TimeAnchor);
                    }
                    UnityEngine.Object.Destroy(this.fbcounttimePanel);
                    this.fbcounttimePanel = null;
                    this.fbcountopenFlag = false;
                    Resources.UnloadUnusedAssets();
                }
                break;
			case UIMsgType.BACKLOGIN:
            {
                // An optional bool payload is passed to BackToLogin. Without one it is true.
                bool shouldCallLogin = true;
                if (param.param != null)
                {
                    shouldCallLogin = (bool)param.param;
                }
                this.BackToLogin(shouldCallLogin);
                this._ChatMessage.Clear();
                if (this.changItemTipsPanel != null)
                {
                    this._ChatMessage.ClearItemPoition();
                    this.changItemTipsPanel.GetComponent<ChangItemTips>().CloseChange(true);
                }
                // Each task tip in mTSTIPSList is destroyed and the list emptied, so none survive
                // the return to login.
                if (this.mTSTIPSList.Count > 0)
                {
                    for (int i = 0; i < this.mTSTIPSList.Count; i++)
                    {
                        UnityEngine.Object.Destroy(this.mTSTIPSList[i]);
                    }
                    this.mTSTIPSList.Clear();
                }
                if (this.equipTipsPanel != null)
                {
                    this.equipTipsPanel.GetComponent<EquipTips>().CloseShowEquipTips(true);
                }
                return;
            }
			case UIMsgType.BACKSELECTCHAR:
				// This matches BACKLOGIN's cleanup and also closes the activity and activate tips,
				// passing true in each case.
				this.BackToSelectChar();
				this._ChatMessage.Clear();
				if (this.activityTipsPanel != null)
				{
					this.activityTipsPanel.GetComponent<ActivityTips>().CloseActivity(true);
				}
				if (this.activateTipsPanel != null)
				{
					this.activateTipsPanel.GetComponent<ActivateTips>().CloseActivate(true);
				}
				if (this.changItemTipsPanel != null)
				{
					this._ChatMessage.ClearItemPoition();
					this.changItemTipsPanel.GetComponent<ChangItemTips>().CloseChange(true);
				}
				if (this.mTSTIPSList.Count > 0)
				{
					for (int i = 0; i < this.mTSTIPSList.Count; i++)
					{
						UnityEngine.Object.Destroy(this.mTSTIPSList[i]);
					}
					this.mTSTIPSList.Clear();
				}
				if (this.equipTipsPanel != null)
				{
					this.equipTipsPanel.GetComponent<EquipTips>().CloseShowEquipTips(true);
				}
				return;
			case UIMsgType.ChANGEMAP:
				if (this.activityTipsPanel != null)
				{
					ActivityTips activityTips = this.activityTipsPanel.GetComponent<ActivityTips>();
					// The optional bool in param.param feeds each tip's close call. gcClean stays
					// true when it is absent.
					if (param.param != null)
					{
						gcClean = (bool)param.param;
					}
					activityTips.CloseActivity(gcClean);
				}
				if (this.activateTipsPanel != null)
				{
					ActivateTips activateTips = this.activateTipsPanel.GetComponent<ActivateTips>();
					if (param.param != null)
					{
						gcClean = (bool)param.param;
					}
					activateTips.CloseActivate(gcClean);
				}
				if (this.changItemTipsPanel != null)
				{
					this._ChatMessage.ClearItemPoition();
					this.changItemTipsPanel.GetComponent<ChangItemTips>().ChangeItem_Click();
				}
				if (this.mTSTIPSList.Count > 0)
				{
					for (int i = 0; i < this.mTSTIPSList.Count; i++)
					{
						UnityEngine.Object.Destroy(this.mTSTIPSList[i]);
					}
					this.mTSTIPSList.Clear();
				}
				if (this.equipTipsPanel != null)
				{
					EquipTips equipTips = this.equipTipsPanel.GetComponent<EquipTips>();
					if (param.param != null)
					{
						gcClean = (bool)param.param;
					}
					equipTips.CloseShowEquipTips(gcClean);
				}
                this.FunPreNotice.Refresh();
                break;
            case UIMsgType.SHOWNONETWORKTIPS:
                // Like the other login screens, the no-network tip replaces the screen recorded in
                // mLoginUIState.
                if (this.noNetworkTipsPanel == null)
                {
					this.ClosePanel(this.mLoginUIState, true);
					this.mLoginUIState = UIMsgReceive.NONETWORKTIPS;
                    this.OpenLoginUI(UIMsgReceive.NONETWORKTIPS, param.param);
                }
                break;
            case UIMsgType.QUITNONETWORKTIPS:
                if (this.noNetworkTipsPanel != null)
                {
					this.ClosePanel(UIMsgReceive.NONETWORKTIPS, true);
                }
                break;
            case UIMsgType.SHOWCONNECTAGAINTIPS:
                if (this.connectAgainTipsPanel == null)
                {
					this.ClosePanel(this.mLoginUIState, true);
					this.mLoginUIState = UIMsgReceive.CONNECTAGAINTIPS;
                    this.OpenLoginUI(UIMsgReceive.CONNECTAGAINTIPS, param.param);
                }
                break;
            case UIMsgType.CONNECTAGAINTIPS:
                // This calls ShowConnectAgainTips and returns at once, without touching
                // mLoginUIState.
                this.ShowConnectAgainTips();
                return;
            case UIMsgType.QUITCONNECTAGAINTIPS:
                if (this.connectAgainTipsPanel != null)
                {
					this.ClosePanel(UIMsgReceive.CONNECTAGAINTIPS, true);
                }
                break;
			case UIMsgType.QUITGETSPIRITTIPS:
				// This case and QUITSPIRITTIPS only destroy their tip and free assets. PanelOut is
				// not called.
				if (this.getSpiritTipsPanel != null)
				{
					UnityEngine.Object.Destroy(this.getSpiritTipsPanel);
					this.getSpiritTipsPanel = null;
					Resources.UnloadUnusedAssets();
				}
                break;
			case UIMsgType.QUITSPIRITTIPS:
				if (this.spiritTipsPanel != null)
				{
					UnityEngine.Object.Destroy(this.spiritTipsPanel);
					this.spiritTipsPanel = null;
					Resources.UnloadUnusedAssets();
				}
                break;
			case UIMsgType.SHOWFCM:
				// param.param must be a string. It becomes the label text before the notice is
				// shown.
				this.mChinaLimitTipsLab.text = (string)param.param;
				// The limit notice is raised to depth 50 before it is shown, so it
				// draws above the other panels.
				this.SetDepth(this.FCM, 50, 0);
				this.FCM.SetActive(true);
                break;
			case UIMsgType.QUITFCM:
				// FCM is only deactivated, not destroyed, so SHOWFCM can show it again.
				this.FCM.SetActive(false);
                break;

            case UIMsgType.SHOWKAIFU:
                if (this.kaifuPanel == null)
                {
                    this.PanelOut(true);
                    this._BGController.center_x = 0f;
                    this._BGController.center_y = 0f;
                    this._BGController.width = 1121;
                    this._BGController.height = 680;
                    this._BGController.innerToTop = 64;
                    this._BGController.innerBGLeftX = -530f;
                    this._BGController.innerBGTopY = 267f;
                    this._BGController.innerBGWidth = 1061;
                    this._BGController.innerBGHeight = 594;
                    this._BGController.SetInnerBG(0f);
                    this._BGController.ShowBG(false, false, false, 1);
                    this._BGController.ChangeInnerBG("1-8-BG_0");
                    // The opening-activity panel sets SecPanel but does not show JiaZai. QUITKAIFU
                    // only returns to littleMap.Activity.
                    this.SecPanel = true;
                    this.loadAssetBundle("KaifuActivityPanel", new AssetInfo.loadAssetBundleComplete(this.loadKaifu), param.param);
                }
                break;
            case UIMsgType.QUITKAIFU:
                    this.littleMap.Activity();
                break;


            case UIMsgType.PKCOUNTSTART:
                if (this.pkcounttimePanel == null)
                {
                    // The PK countdown loads beside the current panel. SecPanel is false and
                    // PanelOut is not called.
                    this.SecPanel = false;
                    this.loadAssetBundle("PKCOUNTTIME", new AssetInfo.loadAssetBundleComplete(this.loadPKCOUNT), param.param);
                }
                break;
            case UIMsgType.PKCOUNTSTOP:
                if (this.pkcounttimePanel != null)
                {
                    UnityEngine.Object.Destroy(this.pkcounttimePanel);
                    this.pkcounttimePanel = null;
                    // pkcountopenFlag is cleared together with the field, as for the other
                    // countdown.
                    this.pkcountopenFlag = false;
                    Resources.UnloadUnusedAssets();
                }
                break;
			
			case UIMsgType.SHOWSMELTERTIPS://打开锻造tips界面
				if (this.smelterTipsPanel == null)
				{
					// The smelter tip is loaded without PanelOut, so it sits over the current
					// screen.
					this.SecPanel = true;
					this.loadAssetBundle("SmelterTips", new AssetInfo.loadAssetBundleComplete(this.loadSmelterTips), param.param);
				}
                break;
			case UIMsgType.QUITSMELTERTIPS:
				if (this.smelterTipsPanel != null)
				{
					// The coroutine is started by name, which lets
					// StopCoroutine("CloseShortcutBar") cancel it elsewhere. The tip sound is
					// stopped, and task fetching resumes when a task is in progress.
					base.StartCoroutine("CloseShortcutBar");
					UnityEngine.Object.Destroy(this.smelterTipsPanel);
					this.smelterTipsPanel = null;
					this.SmelterTipsFlag = false;
					if (this._smelterTipsSound != null)
					{
						this._smelterTipsSound.GetComponent<AudioSource>().Stop();
					}
					if (DisplayMap.mIsDoTask || DisplayMap.mIsDoingTask)
					{
						this._xmlDataParse.StartToGetTask();
					}	
				}
                break;

            case UIMsgType.SHOWGUILDTIPS:
				// An existing guild tip is destroyed before the current panel closes and a new tip
				// loads, so the newest guild tip always replaces the old one.
				if (this.guildTipsPanel != null)
                {
					this.DestroyGuildTipsPanel();
				}
				this.PanelOut(true);
				this.SecPanel = true;	
				this.loadAssetBundle("GuildTipsPanel", new AssetInfo.loadAssetBundleComplete(this.loadGuildTips), param.param);
                break;
		    case UIMsgType.QUITGUILDTIPS:
				if (this.guildTipsPanel != null)
				{
						this.DestroyGuildTipsPanel();
					    this.PanelOut(true);
					    // A saved auto-fight state that is not 0 is restored, and target search
					    // restarts. Otherwise, unless AutoHGHYTask is set, task fetching resumes
					    // when a task is in progress.
					    if (this.FightStateInGuild != 0)
					    {
							DisplayMap.mAutoFightState = this.FightStateInGuild;
							DisplayMap.mStartFindTarget = true;
					    }
                        else if (!this.AutoHGHYTask)
                        {
                            if (DisplayMap.mIsDoTask || DisplayMap.mIsDoingTask)
                            {
						        this._xmlDataParse.StartToGetTask();
                            }
					    }
					
                }
                break;  
                
		case UIMsgType.SHOWRECHARGEACTIVITY:
                   if (this.rechargeActivity == null)
                   {
                       // As with the mount, this case only sends an IconTalk request while no
                       // recharge activity panel exists. QUITRECHARGEACTIVITY returns to
                       // littleMap.Activity.
                       Global.mInterClient.IconTalk("czhd", string.Empty, "100");
				   }
                break;
		case UIMsgType.QUITRECHARGEACTIVITY:
				   this.littleMap.Activity();
                break;
        case UIMsgType.QUITOFFLINE:
                if (this.offLinePanel != null)
                {
                    // OffLineBackState takes the place of a panel's mFromID. 0 returns to
                    // Activity_FuLi, and any other value closes the panel if UIPanelState is still
                    // OFFLINE.
                    int mFromID = this.OffLineBackState;
                    if (mFromID != 0)
                    {
                    }
                    else
                    {
                        this.littleMap.Activity_FuLi();
                        return;
                    }
                    if (UIMsgReceive.UIPanelState == UIMsgReceive.OFFLINE)
                    {
                        this.PanelOut(true);
                    }
                }
                break;
        case UIMsgType.SHOW_PORTABLE_SHOP:
                if (this.PortableShop == null)
                {
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = -7f;
					this._BGController.width = 1123;
					this._BGController.height = 680;
					this._BGController.innerToTop = 116;
					this._BGController.innerBGLeftX = -530f;
					this._BGController.innerBGTopY = 209f;
					this._BGController.innerBGWidth = 1070;
					this._BGController.innerBGHeight = 540;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("PortableShop", new AssetInfo.loadAssetBundleComplete(this.loadPORTABLESHOP), null);
                }
                break;
        case UIMsgType.QUITPORTABLESHOP:
                this.PanelOut(true);
                break;
        case UIMsgType.TAB_TARGET:
                // param.param must be a boxed int. It is passed to ChangeRangeTarget unchanged.
                this._DisplayGround.ChangeRangeTarget((int)param.param);
                break;
        case UIMsgType.SHOW_EIGHTDIAGRAMS_PANEL:

                // An open panel triggers an alert and a return. The null check below therefore
                // always passes.
                if(this.eightDiagramsPanel != null){
                             Global.Alert("请先关闭聚宝八卦界面!");
                             return;
                }
				if (this.eightDiagramsPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y = -5.0f;
					this._BGController.width = 658;
					this._BGController.height = 680;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -280;
					this._BGController.innerBGTopY = 270;
					this._BGController.innerBGWidth = 570;
					this._BGController.innerBGHeight = 600;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    this.loadAssetBundle("EightDiagramsPanel", new AssetInfo.loadAssetBundleComplete(this.loadEightDiagrams), param.msgDirection);
				}
				break;
			case UIMsgType.QUIT_EIGHTDIAGRAMS_PANEL://返回到指引界面
			if (this.eightDiagramsPanel != null)
			{
				// Follows the mFromID pattern, with Activity_FuLi as the destination for 0.
				int mFromID = this.eightDiagramsPanel.GetComponent<EightDiagrams>().mFromID;
				if (mFromID != 0)
				{
				}
				else
				{
					this.littleMap.Activity_FuLi();
					return;
				}
				if (UIMsgReceive.UIPanelState == UIMsgReceive.EIGHTDIAGRAMS)
				{
					this.PanelOut(true);
				}
			}
			break;		
			case UIMsgType.EIGHTDIAGRAMS_NOTIFICATION:
            	// This only calls EightDiagramsNotification.ApplicationStart and opens no panel.
            	EightDiagramsNotification.ApplicationStart();
                break;
			case UIMsgType.SHOW_IMPERIALHEGEMONY_PANEL:
				if (this.impHegemonyPanel == null)
				{
					this.PanelOut(true);
					this._BGController.center_x = 0f;
					this._BGController.center_y =-5.0f;
					this._BGController.width = 1096;
					this._BGController.height = 655;
					this._BGController.innerToTop = 64;
					this._BGController.innerBGLeftX = -515;
					this._BGController.innerBGTopY = 255;
					this._BGController.innerBGWidth = 1032;
					this._BGController.innerBGHeight = 579;
					this._BGController.ShowBG(false, false, false, 0);
					this._BGController.ChangeInnerBG("1-8-BG_0");
					this.JiaZai.SetActive(true);
					this.SecPanel = true;
                    // msgDirection is the payload. QUIT_OTHER_EQUIP sets it from the number parsed
                    // before '_'.
                    this.loadAssetBundle("ImperialHegemonyPanel", new AssetInfo.loadAssetBundleComplete(this.loadImperialHegemony), param.msgDirection);
				 }
				break;				
				
			case UIMsgType.QUIT_IMPERIALHEGEMONY_PANEL://返回到指引界面
			if (this.impHegemonyPanel != null)
			{
				int mFromID = this.impHegemonyPanel.GetComponent<ImperialHegemony>().mFromID;
				// Here 1, not 0, is the value that returns to littleMap.Activity. Any other value
				// closes the panel if UIPanelState is still IMPERIALHEGEMONY.
				if (mFromID != 1)
				{
				}
				else
				{
					this.littleMap.Activity();
					return;
				}
				if (UIMsgReceive.UIPanelState == UIMsgReceive.IMPERIALHEGEMONY)
				{
					this.PanelOut(true);
				}
			}
			break;			
		case UIMsgType.SHOW_NEWFUNCTION_SPECIAL://新功能开启提示关闭
			// This toggles: an existing special tip is told to finish with DestroyTheEnd.
			// Otherwise any change-item tip is resolved first, then the prefab is instantiated
			// under Windows, reset in scale and position, and given param.param, which must be a
			// string.
			if (this.mNewFunctionTipsSpecial != null)
			{
				this.mNewFunctionTipsSpecial.DestroyTheEnd();
			}
			else
			{
				if (this.changItemTipsPanel != null)
				{
					this.changItemTipsPanel.GetComponent<ChangItemTips>().ChangeItem_Click();
				}
				GameObject tipObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("NewFunction/NewFunctionTipsSpecial"));
				this.mNewFunctionTipsSpecial = tipObject.GetComponent<NewFunctionTipsSpecial>();
				this.mNewFunctionTipsSpecial.transform.parent = this.Windows.transform;
				this.mNewFunctionTipsSpecial.transform.localScale = Vector3.one;
				this.mNewFunctionTipsSpecial.transform.localPosition = Vector2.zero;
				 this.mNewFunctionTipsSpecial.Init((string)param.param);
			}
			break;
		
        case UIMsgType.FUNPRETIP_INITIALIZE://刷新所有功能预告界面
                    // Each FUNPRETIP_INITIALIZE message runs Initialze again on FunPreNotice.
                    this.FunPreNotice.Initialze();
                break;

            case UIMsgType.ZHUANSHENG_CLOSE://完成任务后时弹出转生界面
                    // This calls PanelOut only while ZhuanshengPanel exists. Otherwise the message
                    // does nothing.
                    if (this.ZhuanshengPanel != null)
                    {
                        this.PanelOut(true);
                    }
                break;


        }//end switch
    }




}//end class
