/*
 * Closes the game's UI windows and resets the shared window state. ClosePanel removes one
 * login-flow or tip window chosen by an ID. PanelOut removes whichever window UIPanelState names,
 * then resets the common background, the exit target and the JiaZai object. Each close destroys
 * the GameObject, nulls the field and clears the matching open flag, so later null checks see the
 * window as gone. Several PanelOut cases call DestroyGuildTipsPanel, which records in PlayerPrefs
 * that a guide tip was seen. Both public close methods can finish by unloading unused assets and
 * forcing a garbage collection.
 */
using UnityEngine;
using System.Linq;
using System;
using InterMsg;

public partial class UIMsgReceive : MonoBehaviour {

	
	
	/// <summary>
	/// ID selects one window; an ID with no case, or a window whose field is already null, destroys
	/// nothing, but the gc_clean step below still runs. Unity's Destroy only takes effect at the
	/// end of the frame, so the field is nulled at once to stop a second call from destroying the
	/// same object again.
	/// </summary>
	public void ClosePanel(int ID,bool gc_clean = true){
		switch(ID){
		
		case BGPANEL:
			if(bgPanel != null){
				Destroy( bgPanel );
				bgPanel = null ;
			}
			break;
		
		case LOGINPANEL:
			if(loginPanel != null){
				Destroy( loginPanel );
				loginPanel = null ;
				// After the login window goes away, the background panel is made visible again if
				// it still exists.
				if(bgPanel != null){
					bgPanel.SetActive( true );
				}
			}
			break;
		
		case SELECTCHAR:
			if(selectCharacterPanel != null){
				Destroy( selectCharacterPanel );
				selectCharacterPanel = null ;
				if(bgPanel != null){
					bgPanel.SetActive( true );
				}
				// When DisplayMap.mConnectState is 5, closing this window goes straight to the
				// loading bar. That needs loadController, which case LOADING clears.
				if( DisplayMap.mConnectState == 5 ){
					// Hide is cleared before ShowLoadingBar is called, and this needs
					// loadController to be non-null.
					loadController.Hide = false;
				    ShowLoadingBar( 2,50);
				}
			}
			break;
		
		case CREATECHAR:
			if(createCharacterPanel != null){
				Destroy( createCharacterPanel );
				createCharacterPanel = null ;
				if(bgPanel != null){
					bgPanel.SetActive( true );
				}
				if( DisplayMap.mConnectState == 5 ){
					loadController.Hide = false;
				    ShowLoadingBar( 2,50);
				}
			}
			break;
		
		case SELECTSERV:
			if(selectServerPanel != null){
				Destroy( selectServerPanel );
				selectServerPanel = null ;
			}
			break;
		case REGISTER:
			if(registerPanel != null){
				Destroy( registerPanel );
				registerPanel = null ;
			}
			break;
		
		case LOADING:
			if(loadingPanel != null){
				Destroy( loadingPanel );
				loadingPanel = null ;
				// loadController is cleared with the loading panel. Cases SELECTCHAR and CREATECHAR dereference it
				// when mConnectState is 5, so it must be set again before either of them runs.
				loadController = null;
			}
			break;
		
		case NONETWORKTIPS:
			if(noNetworkTipsPanel != null){
				Destroy( noNetworkTipsPanel );
				noNetworkTipsPanel = null ;
			}
			break;
		
		case CONNECTAGAINTIPS:
			if(connectAgainTipsPanel != null ){
				Destroy( connectAgainTipsPanel );
				connectAgainTipsPanel = null ;
			}
			break;
		
		case ACTIPS:
			if(activityTipsPanel != null ){
				Destroy( activityTipsPanel );
				activityTipsPanel = null ;
				// The tip flags are reset only when a panel really existed, so each flag and its
				// field stay in agreement.
				ActTipsopenFlag = false;
			}
			break;
		
		case AVATIPS:
			if(activateTipsPanel != null ){
				Destroy( activateTipsPanel );
				activateTipsPanel = null ;
				AcvaTipsopenFlag = false;
			}
			break;
		
		case CITIPS:
			if(changItemTipsPanel != null){
				 Destroy( changItemTipsPanel );
				 changItemTipsPanel = null ;
				 ChangTipsopenFlag = false;
			}
			break;

		case VIPALERT:
			if(vipalertPanel != null){
				Destroy(vipalertPanel );
				vipalertPanel = null ;
				VipAlertFlag = false;
			}
		break;
			
			case HDTSMSG:
			if(hdtsPanel != null){
				Destroy(hdtsPanel );
				hdtsPanel = null ;
				HdtsFlag = false;
			}
			break;
		
		case EQTIPS:
			if( equipTipsPanel != null){
				 Destroy( equipTipsPanel );
				 equipTipsPanel = null ;
				EquipTipsopenFlag = false;
			}
			break;
		
		case TSTIPS:
			// Tip windows of this kind form a queue: the oldest (index 0) is destroyed and removed
			// from both lists together, which keeps mTSTIPSList and mTSTIPSPositionList aligned by
			// index. An empty list makes this a no-op.
			if(mTSTIPSList.Count>0){
				 Destroy( mTSTIPSList[0] );
				 mTSTIPSList.RemoveAt(0);
				 mTSTIPSPositionList.RemoveAt(0);
			}
			break;
		
		case RCHDTIPS:
			if( RCHDtips != null){
				Destroy( RCHDtips );
				RCHDtips = null ;
				RCHDtipsFlag = false;
			}
			break;
		
		case ZHUANSHENSUCESS:
			if( ZhuanshengSuccessTip != null){
				Destroy( ZhuanshengSuccessTip );
				ZhuanshengSuccessTip = null ;
				ZhuanShengSuccessFlag = false;
			}
			break;
		case AIFENGLOGIN:
				if( aifengloginPanel != null){
					Destroy( aifengloginPanel );
					aifengloginPanel = null ;
				}
				break;
		}
		// A caller that closes several windows in a row can pass false and clean up once at the
		// end. UnloadUnusedAssets frees assets no longer referenced, and GC.Collect forces a
		// managed collection.
		if ( gc_clean )
		{
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}

	}
	
	//以下是返回主界面的关闭动作
	public void PanelOut(bool gc_clean = true){
		DisplayMap.HidePlayer(false);	//控制显示人物
		// The window to close comes from UIPanelState, not from a parameter. When it is 0 or has
		// no case, no window is destroyed, but the reset after the switch still runs.
		switch(UIPanelState){
		
		case SMELTERTIPS:
			if(smelterTipsPanel != null){
				Destroy( smelterTipsPanel );
				smelterTipsPanel = null ;
				SmelterTipsFlag = false;
			}
			break;
		
		case EQUIP:
			if(equipPanel != null){
				Destroy( equipPanel );
				equipPanel = null ;
				EquipPanelObj = null;
				EquipopenFlag = false;
			}
			break;		

		case PORTABLESHOP:
			if(PortableShop != null){
				Destroy( PortableShop );
				PortableShop = null ;
				mPortableShop = null;
				PortableShopFlag = false;
				// The guide tip is removed only when it is the one-key-sell guide, so a tip that
				// belongs to another feature stays open.
				if( GuildTipsFlag && guildTipsPanel != null){
					GuildTips gt = guildTipsPanel.GetComponent<GuildTips>();
					if(gt.mType == GuildTips.GuildType.OneKeySell ){
							DestroyGuildTipsPanel();
					}
				}
			}
			break;	
			
			case ROLE:
			if(attributePanel != null){
				if(_Attribute.mLoader!=null){
					// Releases the nine animations "in/310002" through "in/310010" (s from 0 to 8)
					// that the attribute window loaded, before the window itself is destroyed.
					for (int s = 0; s < 9; s++) {
						_Attribute.mLoader.DestroyedAnim("in/" + (310002 + s));
					}
				}
				Destroy( attributePanel );
				attributePanel = null ;
				_Attribute = null;
				AttributeopenFlag = false;
			}
			break;
			
			case MEDAL:
			if(medalPanel != null){
				JiaZai.SetActive(false);
				Destroy( medalPanel );
				medalPanel = null ;
				mMedal = null;
				MedalopenFlag = false;
			}
			break;
		
		case WING:
			if(wingPanel != null){
				if(WingPanelObj.mLoader!=null){
					// Releases the same nine "in/310002"–"in/310010" animations, here through the
					// wing window's loader.
					for (int s = 0; s < 9; s++) {
						WingPanelObj.mLoader.DestroyedAnim("in/" + (310002 + s));
					}
				}
				Destroy( wingPanel );
				wingPanel = null ;
				WingPanelObj = null;
				mWingFlag = false;
			}
			break;

		case FRIEND:
			if(friendsPanel != null){
				Destroy( friendsPanel );
				friendsPanel = null ;
				FriendsopenFlag = false;
			}
			break;
		
		case TEAM:
			if(teamPanel != null){
				Destroy( teamPanel );
				teamPanel = null ;
				TeamopenFlag = false;
			}
			break;
			
			case DEPOT:
			if(DepotPanel != null){
				Destroy( DepotPanel );
				DepotPanel = null ;
				localDepot = null;
				DepotopenFlag = false;
			}
			break;
			
			case ACTIVITY:
			if(ActivityPanel != null){
				Destroy( ActivityPanel );
				ActivityPanel = null ;
				_activityController = null;
				ActivityFlag = false;
			}
			break;
			case PLATERPROPERTY:
			if(PlayerPropertyPanel != null){
				Destroy( PlayerPropertyPanel );
				PlayerPropertyPanel = null ;
				PlayerProperty = null;
				PlayerPropertyFlag = false;
			}
			break;
			case SELL:
			if(SellPanel != null){
				Destroy( SellPanel );
				SellPanel = null ;
				mSellPanel = null;
				SellFlag = false;
				_xmlDataParse.mIsSell = false;
			}
			break;
			case TRANSACTION:
			if(TransactionPanel != null){
				// Any open trade is closed on the client before the trade window is destroyed, so
				// closing the window ends the trade.
				if(Global.mInterClient.mMainCharacter.mTradeTarget != string.Empty){
					Global.mInterClient.CloseTrade();
				}
				Destroy( TransactionPanel );
				TransactionPanel = null ;
				TransactionObj = null;
				TransactionFlag = false;
			}
			break;
		
		case SKILL:
			if(SkillPanelObj != null){
				// The skill controller's enterSkillSelect runs while the controller still exists.
				// The case checks SkillPanelObj, not skillPanel.
				SkillPanelObj.enterSkillSelect();	
				Destroy( skillPanel );
				skillPanel = null ;
				SkillPanelObj = null;
				SkillopenFlag = false;
				if( GuildTipsFlag && guildTipsPanel != null){
					GuildTips gt = guildTipsPanel.GetComponent<GuildTips>();
					if( gt.mType == GuildTips.GuildType.OpenSkill){
							DestroyGuildTipsPanel();
					}
				}
			}
			break;
		
		case INTENSIFY:
			if(smelterPanel != null){
				// The Smelter component's own PanelOut runs first, while the component is still
				// reachable.
				smelterPanel.GetComponent<Smelter>().PanelOut();
				Destroy( smelterPanel );
				smelterPanel = null ;
				SmelteropenFlag = false;
				if( GuildTipsFlag && guildTipsPanel != null){
					GuildTips gt = guildTipsPanel.GetComponent<GuildTips>();
					if( gt.mType == GuildTips.GuildType.QiangHuaGuild ){
							DestroyGuildTipsPanel();
					}
				}
				// The smelter tips window is removed only when DisplayMap.mTarget exists, right
				// after its star level is checked again.
				if(DisplayMap.mTarget != null ){
					DisplayMap.mTarget.CheckStarLevel();
					if(smelterTipsPanel != null){
						 Destroy( smelterTipsPanel );
						smelterTipsPanel = null ;
						SmelterTipsFlag = false;
					}
				}
			}
			break;
		
		case SPIRIT:
			if(spiritPanel != null){
				Destroy( spiritPanel );
				spiritPanel = null ;
				spiritPanelObj = null;
				SpiritopenFlag = false;
			}
			break;
			
		case RANKING:
			if(rankingPanel!= null){
				Destroy( rankingPanel );
				rankingPanel = null ;
				RankopenFlag = false;
			}
			break;
			
		case VIP:
			if(VIPPanel != null){
				Destroy( VIPPanel );
				VIPPanel = null ;
				vipopenFlag = false;
			}
			break;
		
		case CHONGZHI:
			if(BMPPanel != null){
				Destroy( BMPPanel );
				BMPPanel = null ;
				bmpopenFlag = false;
			}
			break;
			
		case FUN:
			if(FUNPanel != null){
				Destroy( FUNPanel );
				FUNPanel = null ;
				funopenFlag = false;
			}
			break;
		
		case MALL:
			if(mallPanel != null){
				// Closing the mall moves JiaZai back to the origin; the KAIFU case further down
				// resets only its x.
				JiaZai.transform.localPosition = Vector3.zero;
				Destroy( mallPanel );
				mallPanel = null ;
				MallopenFlag = false;
			}
			break;
		
		case GUILD:
			if(guildPanel != null){
				Destroy( guildPanel );
				guildPanel = null ;
				GuildopenFlag = false;
				if( GuildTipsFlag && guildTipsPanel != null ){
					GuildTips gt = guildTipsPanel.GetComponent<GuildTips>();
					if( gt.mType == GuildTips.GuildType.OpenGuild ){
							DestroyGuildTipsPanel();
					}
				}
			}
			break;
		
		case SET:
			if(settingPanel != null){
				SettingPanelController settingController = settingPanel.GetComponent<SettingPanelController>();
				if(settingController != null){
					settingController.ClosePanel();
				}
				Destroy( settingPanel );
				settingPanel = null ;
				mSettingTran = null;
				SetopenFlag = false;
			}
			break;
			
		case CHAT:
			if(chatPanel != null){
				Destroy( chatPanel );
				chatPanel = null ;
				ChatopneFlag = false;
			}
			break;
			
		case SPRITETOWER:
			if(spriteTowerPanel != null){
				Destroy( spriteTowerPanel );
				spriteTowerPanel = null ;
				SpriteToweropenFlag = false;
			}
			break;
			
		case NPCMAPPANEL:
			if(npcMapPanel != null){
				Destroy( npcMapPanel );
				npcMapPanel = null ;
				NpcMapopenFlag = false;
			}
			break;
			
		case HOOKPANEL:
			if(hookPanel != null){
				Destroy( hookPanel );
				hookPanel = null ;
				HookopenFlag = false;
			}
			break;
			
		case GIFTPANEL:
			if(giftPanel != null){
				Destroy( giftPanel );
				giftPanel = null ;
				GiftopenFlag = false;
			}
			break;
		case GAMEINST:
			if(GameInstPanel != null){
				Destroy(GameInstPanel );
				GameInstPanel = null ;
			}
			break;
		case NEWPLAYERTIPS:
			if(newPlayerTipsPanel != null){
				Destroy( newPlayerTipsPanel );
				newPlayerTipsPanel = null ;
				// mIsFirstInGame is cleared first, then task fetching starts, then the liveness
				// animation is added.
				DisplayMap.mIsFirstInGame = false;
				
				_xmlDataParse.StartToGetTask();
				
				_xmlDataParse.doAddLivenessAnim();
			}

			break;
		
		case DIALOGPANEL:
			// Dialog windows are not destroyed, only deactivated, so the same controllers are
			// reused. The normal dialog wins when it is active; the special one is checked only
			// when the normal one is not.
			if(_dialogController.gameObject.activeSelf){
				// The tween is stopped and the dialog data cleared before the object is hidden.
				// When mShowXunzhang is set, the item window opened from chat is destroyed as
				// well.
				_dialogController.StopItween();

				_dialogController.CleanData();

				_dialogController.gameObject.SetActive( false );
				if( DisplayMap.mShowXunzhang ){
					if(_ChatMessage.ShowItemPanel != null){
						Destroy( _ChatMessage.ShowItemPanel );
						_ChatMessage.ShowItemPanel = null;
					}
				}
			}
			else if(_dialogControllerSpecial.gameObject.activeSelf){
				_dialogControllerSpecial.gameObject.SetActive( false );
			}
			break;
			
		case TASKPANEL:
			if(taskPanel != null){
				Destroy( taskPanel );
				taskPanel = null ;
				TaskopenFlag = false;
			}
			break;
		
		case TOAST:
			if(toastPanel != null){
				Destroy( toastPanel );
				toastPanel = null ;
				ToastopenFlag = false;
			}
			break;
			
		case RCHD:
			if(rchdPanel != null){
				Destroy( rchdPanel );
				rchdPanel = null ;
				RCHDopenFlag = false;
			}
			break;
		
		case TESEWANFA:
			if(tesewanfaPanel != null){
				Destroy( tesewanfaPanel );
				tesewanfaPanel = null ;
				TesewanfaPanelopenFlag = false;
				// The ready counter is set back to 0 along with the flag; BossReady below is reset
				// the same way.
				TesewanfaReady = 0;
			}
			break;
		
		case BOSSITEM:
			if(BOSSPanel != null){
				Destroy( BOSSPanel );
				BOSSPanel = null ;
				bossOpenFlag = false;
				BossReady = 0;
			}
			break;
		case BONUS:
			if(bonusPanel != null){
				Destroy( bonusPanel );
				bonusPanel = null ;
				bonusopenFlag = false;
			}
			break;
		case BONUSITEM:
			if(BonusItemPanel != null){
				Destroy( BonusItemPanel );
				BonusItemPanel = null ;
				bonusitemopenFlag = false;
			}
			break;
		case SEVENDAY:
			if(sevendayPanel != null){
				Destroy( sevendayPanel );
				sevendayPanel = null ;
				sevendayFlag = false;
			}
			break;
		
		case CZJL:
			if(CzJlPanel != null){
				Destroy( CzJlPanel );
				CzJlPanel = null ;
				CzJlFlag = false;
			}
			break;
		
		case EVERYDAY:
			if(everydayPanel != null){
				Destroy( everydayPanel );
				everydayPanel = null ;
				everydayFlag = false;
				mSignIn = null;
				if( GuildTipsFlag && guildTipsPanel != null){
					GuildTips gt = guildTipsPanel.GetComponent<GuildTips>();
					if(gt.mType == GuildTips.GuildType.SignInGuild ){
							DestroyGuildTipsPanel();
					}
				}
			}
			break;
		
		case SHENQI:
			if(shenqiPanel != null){
				Destroy( shenqiPanel );
				shenqiPanel = null ;
				shenqiFlag = false;
			}
			break;
		
		case SHOUCHONG:
			if(shouchongPanel != null){
				Destroy( shouchongPanel );
				shouchongPanel = null ;
				shouchongFlag = false;
			}
			break;
		
		case SVIP:
			if(svipPanel != null){
				Destroy( svipPanel );
				svipPanel = null ;
				svipFlag = false;
			}
			break;
		
		case CHAOZHI:
			if(chaozhiPanel != null){
				Destroy( chaozhiPanel );
				chaozhiPanel = null ;
				chaozhiFlag = false;
			}
			break;
			
			case BONUSDEPOT:
			if(bonusdepotPanel != null){
				Destroy( bonusdepotPanel );
				bonusdepotPanel = null ;
				mBonusDepot = null;
				bonusdepotopenFlag = false;
			}
			break;
		
		case QHLB:
			if(qhlbPanel != null){
				Destroy( qhlbPanel );
				qhlbPanel = null ;
				QHLBopenFlag = false;
			}
			break;
		
		case ZGBQ:
			if(zgbqPanel != null){
				Destroy( zgbqPanel );
				zgbqPanel = null ;
				ZGBQopenFlag = false;
			}
			break;
		
		case ZZHY:
			if(zzhyPanel != null){
				Destroy( zzhyPanel );
				zzhyPanel = null ;
				ZZHYopenFlag = false;
			}
			break;
		
		case ZJJN:
			if(zjjnPanel != null){
				Destroy( zjjnPanel );
				zjjnPanel = null ;
				ZJJNopenFlag = false;
			}
			break;
		
		case KFYL:
			if(kfylPanel != null){
				Destroy( kfylPanel );
				kfylPanel = null ;
				KFYLopenFlag = false;
			}
			break;
		
		case QWFW:
			if(qwfwPanel != null){
				Destroy( qwfwPanel );
				qwfwPanel = null ;
				QWFWopenFlag = false;
			}
			break;
			
		case LIVENESS:
			if(livenessPanel != null){
				Destroy( livenessPanel );
				livenessPanel = null ;
				LivenessFlag = false;
			}
			break;
			
		 case TRANSFER:
			if(transferPanel!=null){
				Destroy(transferPanel);
				transferPanel=null;
				transferFlag = false;
			}
			break;
			
		case KAIFU:
			if(kaifuPanel != null){
				// Only x is reset to 0; y and z keep their current values.
				JiaZai.transform.localPosition = new Vector3(0,JiaZai.transform.localPosition.y,JiaZai.transform.localPosition.z);
				Destroy( kaifuPanel );
				kaifuPanel = null ;
				kaifuController = null;
				KaifuPanelFlag = false;
			}
			break;
			
		case JIJIN:
			if(jijinPanel != null){
				Destroy( jijinPanel );
				jijinPanel = null ;
				JiJinFlag = false;
			}
			break;
			
			case SIHUO:
			if(SIHUOPanel != null){
				Destroy( SIHUOPanel );
				SIHUOPanel = null ;
				sihuoFlag = false;
			}
			break;
			
		case EMAIL:
			if(emailPanel != null){
				Destroy( emailPanel );
				emailPanel = null ;
				EmailFlag = false;
			}
			break;
			
		case FULI:
			if(fuliPanel != null){
				
				// The Fuli component is fetched before Destroy. Because Destroy is deferred,
				// uFuli.State can still be read afterwards.
				Fuli uFuli = fuliPanel.GetComponent<Fuli>();
				
				Destroy( fuliPanel );
				fuliPanel = null ;
				fuliFlag = false;
				if( GuildTipsFlag && guildTipsPanel != null){
					GuildTips gt = guildTipsPanel.GetComponent<GuildTips>();
					// State 0 matches the level-gift guide and state 2 matches the online-gift
					// guide. Any other state, or a guide of another type, leaves the tip open.
					switch (uFuli.State){
						case 0:
							if(gt.mType == GuildTips.GuildType.LevelGift){
									DestroyGuildTipsPanel();
							}
							break;
						case 2:
							if(gt.mType == GuildTips.GuildType.OnLineGift){
									DestroyGuildTipsPanel();
									// This break only exits the inner switch early, with the same
									// effect as the break that follows it.
									break;
							}
						break;
					}
				}
			}
			break;
		
		case JYGIFT:
			if(JYPanel != null){
				Destroy( JYPanel );
				JYPanel = null ;
				jyopenFlag = false;
			}
			break;
			
		case RECHARGEACTIVITY:
			if(rechargeActivityPanel != null){
				Destroy( rechargeActivityPanel );
				rechargeActivityPanel = null ;
				rechargeActivity = null;
				rechargeActivityFlag = false;
			}
			break;
			
		case OFFLINE:
			if(offLinePanel != null){
				Destroy( offLinePanel );
				offLinePanel = null ;
				offline = null;
				offLineFlag = false;
				// The offline window's back state is set to -1 along with the flag.
				OffLineBackState = -1;
			}
			break;
			case MOUNT:
			if(MountPanel != null){
				if(mount.mLoader!=null){
					// Releases "mount/1" through "mount/6" (s from 1 to 6) before the mount window
					// is destroyed.
					for (int s = 1; s < 7; s++) {
						mount.mLoader.DestroyedAnim("mount/" + s);
					}
				}
				Destroy( MountPanel );
				MountPanel = null ;
				mount = null;
				MountFlag = false;
			}
			break;
			case ZHUANSHENGSHIZHE:
			if(ZhuanshengPanel != null){
				Destroy( ZhuanshengPanel );
				ZhuanshengPanel = null ;
				ZhuanShengShiZheFlag = false;
			}
			break;
			case EIGHTDIAGRAMS:
			if(eightDiagramsPanel != null){
				Destroy( eightDiagramsPanel );
				eightDiagramsPanel = null ;
				eightDiagramsOpenFlag = false;
			}
			break;
			case IMPERIALHEGEMONY:
			if(impHegemonyPanel != null){
				Destroy( impHegemonyPanel );
				impHegemonyPanel = null ;
				impHegemonyOpenFlag = false;
			}
			break;
		
		}
		// This reset runs after every call, even when no window matched. UIPanelState returns to
		// 0, the background tween stops and its scale and position return to one and (0,0,-50),
		// the background is hidden, and the exit target is set to QUITOTHERPANEL with an empty
		// message.
		UIPanelState = 0 ;
		iTween.Stop(Windows_BG.gameObject);
		Windows_BG.gameObject.transform.localScale = Vector3.one;
		Windows_BG.gameObject.transform.localPosition = new Vector3(0f,0f,-50f);
		_BGController.HideBG();
		_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITOTHERPANEL;
		_GamePanelOut.quitMsgParam = string.Empty;
		JiaZai.SetActive ( false );
		if ( gc_clean )
		{
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}
	}
	
	/// <summary>
	/// A state listed in _ignoreList keeps its asset. Otherwise, if stateUrlMap has a URL for the
	/// state, that URL is passed to AssetManager.Del. A state found in neither does nothing.
	/// </summary>
	private void UnloadAsset( int  state )
	{
		if ( _ignoreList.Contains( state ) )
		{
			return;
		}
		if ( stateUrlMap.ContainsKey( state ) )
		{
			AssetManager.Instance().Del( stateUrlMap[state] );
		}
	}
	
	//销毁引导面板
	public void DestroyGuildTipsPanel(){
		// Does nothing unless the guide flag is set and the tip object exists; the PanelOut cases
		// check the same thing before calling here.
		if( GuildTipsFlag && guildTipsPanel != null){
				GuildTips gt = guildTipsPanel.GetComponent<GuildTips>();
				// Saves the main character's name under a PlayerPrefs key for each guide type. A
				// type without a case, such as QiangHuaGuild, saves nothing.
				switch (gt.mType){
					case GuildTips.GuildType.SignInGuild:
						PlayerPrefs.SetString("mSignTips",Global.mInterClient.mMainCharacter.mName);
					break;
					case GuildTips.GuildType.OneKeySell:
					PlayerPrefs.SetString("mPortableTips",Global.mInterClient.mMainCharacter.mName);
					break;
				case GuildTips.GuildType.LevelGift:
					PlayerPrefs.SetString("mLevelTips",Global.mInterClient.mMainCharacter.mName);
					break;
				case GuildTips.GuildType.OnLineGift:
					PlayerPrefs.SetString("mOnLineTips",Global.mInterClient.mMainCharacter.mName);
					break;
				case GuildTips.GuildType.OpenGuild:
					PlayerPrefs.SetString("mGuildTips",Global.mInterClient.mMainCharacter.mName);
					break;
				case GuildTips.GuildType.OpenSkill:
					PlayerPrefs.SetString("mSkillTips",Global.mInterClient.mMainCharacter.mName);
					break;
				}
			Destroy( guildTipsPanel );
			guildTipsPanel = null ;
			GuildTipsFlag = false;
			// The tip is destroyed, its flag is cleared and FightStateInGuild goes back to 0.
			// After that, the new-function notice is shown if its controller exists.
			FightStateInGuild = 0;
			if( NewFunctionNoticeController.Instance != null )
			{
				NewFunctionNoticeController.Instance.Show();
			}
			// The hotkey is switched back on only when HotKeyStateInGuild was set and the hotkey
			// is now off. HotKeyStateInGuild is cleared only in that branch.
			if(HotKeyStateInGuild&&!mHotKey.OpenHotkey){
			    	mHotKey.OpenHotkey = true;
					HotKeyStateInGuild = false;
				}
		} 
	}
	
}
