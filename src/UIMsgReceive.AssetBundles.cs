/*
 * Opens named UI panels in two stages: loadAssetBundle first records the request, then queues the
 * panel's bundle download. For the recorded request it sets UIPanelState or TipsPanelState and
 * raises a per-panel open flag, and it may swap in a shared bundle name. The private load methods
 * take the loaded prefab and the caller's param. Each one builds its panel only if the state and
 * flag still match and no instance exists yet, which makes late or repeated completions do
 * nothing. The Tesewanfa and Boss loaders also wait on TesewanfaReady and BossReady, which the XML
 * coroutines set after refreshing versioned XML caches on disk.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Object = UnityEngine.Object;

    public partial class UIMsgReceive : MonoBehaviour 
    {
		/// <summary>
		/// The param given here is stored in the AssetInfo job unchanged, and the load methods cast
		/// it. Most cast it to int. loadCzJl and loadFULI cast it to InterSource.Msgparam. A caller
		/// must pass the type the target loader expects.
		/// </summary>
		public void loadAssetBundle(string  objname,AssetInfo.loadAssetBundleComplete cbfunc, object param = null){

			// While smelterTipsPanel exists, every name except the six listed is turned away and
			// nothing is queued. If smelterPanel is also open, the state falls back to INTENSIFY.
			// Otherwise the background is hidden and the state is cleared to 0. For example,
			// "MallPanel" requested while smelterTipsPanel is alive ends at the return below, so
			// cbfunc is never called.
			if (smelterTipsPanel != null && objname !="smelterBar" &&
	            objname !="RevivalPanel" && 
			    objname !="TeamInvitePanel" && objname !="TeamReqPanel" && objname !="VIPAlertPanel" && objname != "HDTSPanel") 
			{
				if (smelterPanel != null)
				{
					UIPanelState = INTENSIFY;
				}
				else
				{
					_BGController.HideBG();
					UIPanelState = 0;
				}
				return;
			}
			// A current panel is passed through PanelOut(true) before the new state is written,
			// but only when SecPanel is set. Requests for "AifengCenterPanel" skip this step.
			if (UIPanelState != 0 && SecPanel && objname !="AifengCenterPanel")
				PanelOut(true);
			// Most cases write the panel's constant into UIPanelState and raise its open flag, and
			// the matching loader later checks both. A name with no case keeps the previous state
			// and still has its bundle queued under that name.
			switch ( objname )
			{
			    // These first seven cases, and several later ones, leave the player shown. The
			    // remaining panel cases call DisplayMap.HidePlayer(true).
			    case "QHLB":
                    UIPanelState = QHLB;
                    QHLBopenFlag = true;
					break;
			    case "KFYL":
                    UIPanelState = KFYL;
                    KFYLopenFlag = true;
					break;
			    case "ZJJN":
                    UIPanelState = ZJJN;
                    ZJJNopenFlag = true;
					break;
			    case "QWFW":
                    UIPanelState = QWFW;
                    QWFWopenFlag = true;
					break;
			    case "ZGBQ":
                    UIPanelState = ZGBQ;
                    ZGBQopenFlag = true;
					break;
			    case "ZZHY":
                    UIPanelState = ZZHY;
                    ZZHYopenFlag = true;
					break;
			    case "RCHD":
                    UIPanelState = RCHD;
                    RCHDopenFlag = true;
					break;
				case "ActivityPanel":
                    UIPanelState = ACTIVITY;
                    ActivityFlag = true;
                    DisplayMap.HidePlayer(true);
					break;
				case "TeseWanfaPanel":
					// TeseOrBoss picks the target. With 0 or 2, the state becomes TESEWANFA and
					// the Tesewanfa flag is raised. With 1, it becomes BOSSITEM and the boss flag
					// is raised. Any other value changes neither, yet the player is still hidden
					// and the bundle still queued, so neither loader's guard will match.
					switch (TeseOrBoss){
					case 0:
					case 2:
						UIPanelState = TESEWANFA;
						TesewanfaPanelopenFlag = true;
						break;
					case 1:
						UIPanelState = BOSSITEM;
						bossOpenFlag = true;
						break;
					}
					DisplayMap.HidePlayer(true);
					break;
					//属性面板
                 case "AttributePanel":
                    UIPanelState = ROLE;
                    AttributeopenFlag = true;
                    DisplayMap.HidePlayer(true);
                    break;
				    //勋章
                 case "MedalPanel":
                    UIPanelState = MEDAL;
                    MedalopenFlag = true;
                    DisplayMap.HidePlayer(true);
                    break;
                    //装备
                 case "EquipPanel":
                     UIPanelState = EQUIP;
                     EquipopenFlag = true;
                     DisplayMap.HidePlayer(true);
                    break;
                    case "PortableShop":
                     UIPanelState = PORTABLESHOP;
                     PortableShopFlag = true;
                     DisplayMap.HidePlayer(true);
	                break;
                    //仓库
                 case "DepotPanel":
                     UIPanelState = DEPOT;
                    // No bundle named "DepotPanel" is requested. objname is rewritten so the
                    // EquipPanel bundle is downloaded, and the DEPOT state and DepotopenFlag carry
                    // which view was asked for.
                    objname = "EquipPanel";
					DepotopenFlag = true;
					DisplayMap.HidePlayer(true);
                    break;
                    //快捷出售
                 case "SellPanel":
                     UIPanelState = SELL;
                     // Same rewrite as the depot case: the SELL state rides on the EquipPanel
                     // bundle.
                     objname = "EquipPanel";
                     SellFlag = true;
                     DisplayMap.HidePlayer(true);
                    break;
                   //翅膀
                 case "WingPanel":
					UIPanelState = WING;
					mWingFlag = true;
					DisplayMap.HidePlayer(true);
					break;
					//快捷交易
				case "TransactionPanel":
					UIPanelState = TRANSACTION;
					TransactionFlag = true;
					break;
					//玩家属性面板
                 case "OtherPlayerProperty":
                     UIPanelState = PLATERPROPERTY;
                     PlayerPropertyFlag = true;
                     DisplayMap.HidePlayer(true);
                    break;
                   //宝-奖励
                 case "BonusPanel":
                       UIPanelState = BONUS;
                       bonusopenFlag = true;
					DisplayMap.HidePlayer(true);
                    break;
                  //宝-仓库
                 case "BonusDepotPanel":
                       UIPanelState = BONUSDEPOT;
                       // The BONUSDEPOT state likewise downloads EquipPanel.assetbundle rather
                       // than a bundle of its own name.
                       objname = "EquipPanel";
                       bonusdepotopenFlag = true;
                    DisplayMap.HidePlayer(true);
                    break;
                 //宝-铸造
                 case "BonusItemPanel":
                       UIPanelState = BONUSITEM;
                       bonusitemopenFlag = true;
                    DisplayMap.HidePlayer(true);
                    break;
                // 好友
                 case "FriendsPanel":
                         UIPanelState = FRIEND;
                         // Clearing SecPanel means later requests skip the PanelOut step above,
                         // until SecPanel is set to true again.
                         SecPanel = false;
                         FriendsopenFlag = true;
                        break;
					//军团
				case "GuildPanel":
					UIPanelState = GUILD;
					GuildopenFlag = true;
					DisplayMap.HidePlayer(true);
					break;
                    //排行
                 case "RankingPanel":
                     UIPanelState = RANKING;
                     RankopenFlag = true;
                    DisplayMap.HidePlayer(true);
                    break;
				 //VIP
                 case "VIPPanel":
					UIPanelState = VIP;
					vipopenFlag = true;
					DisplayMap.HidePlayer(true);
					break;
				 //充值
                 case "BMPPanel":
					UIPanelState = CHONGZHI;
					bmpopenFlag = true;
					DisplayMap.HidePlayer(true);
					break;
				 //新服活动
				case "FUNPanel":
					UIPanelState = FUN;
					funopenFlag = true;
					break;
                    // 设置
                 case "SettingPanel":
                         UIPanelState = SET;
                         SetopenFlag = true;
                         DisplayMap.HidePlayer(true);
                        break;
                    //技能
                 case "SkillPanel":
                          UIPanelState = SKILL;
                          SkillopenFlag = true;
                          DisplayMap.HidePlayer(true);
                         break;
                    //萌兽界面
                  case "SpiritPanel":
                        UIPanelState = SPIRIT;
                        SpiritopenFlag = true;
                        DisplayMap.HidePlayer(true);
                       break;
                    // 队伍
                 case "TeamPanel":
                         UIPanelState = TEAM;
                         TeamopenFlag = true;
                        DisplayMap.HidePlayer(true);
                        break;
				 //玩法
				case "ToastPanel":
					UIPanelState = TOAST;
					ToastopenFlag = true;
					break;
				 //商城
				case "MallPanel":
					UIPanelState = MALL;
					MallopenFlag = true;
					DisplayMap.HidePlayer(true);
					break;
                 //锻造
                 case "smelterBar":
                        UIPanelState = INTENSIFY;
                        SmelteropenFlag = true;
						DisplayMap.HidePlayer(true);
						break;
                 //聊天
                case "ChattingPanel":
                        UIPanelState = CHAT;
                        ChatopneFlag = true;
                        DisplayMap.HidePlayer(true);
                       break;
				 //闯塔
				case "SpriteTower":
                        UIPanelState = SPRITETOWER;
                        SpriteToweropenFlag = true;
                        DisplayMap.HidePlayer(true);
                        break;
				 //NPC地图
				case "NpcMapPanel":
					UIPanelState = NPCMAPPANEL;
					NpcMapopenFlag = true;
					DisplayMap.HidePlayer(true);
					break;
				 //挂机升级面板
				case "HookPanel":
                        UIPanelState = HOOKPANEL;
                        HookopenFlag = true;
                        break;
				case "GiftPanel":
                    UIPanelState = GIFTPANEL;
                    GiftopenFlag = true;
                    break;
				//任务面板
				case "TaskPanel":
                    UIPanelState = TASKPANEL;
					TaskopenFlag = true;
					break;
				case "RCHDTips":
                    UIPanelState = RCHDTIPS;
					RCHDtipsFlag = true;
					break;
				//活跃度
				case "LivenessPanel":
					UIPanelState = LIVENESS;
					LivenessFlag = true;
					DisplayMap.HidePlayer(true);
					break;
				//七日面板
				case "7DayPanel":
					UIPanelState = SEVENDAY;
					sevendayFlag = true;
					DisplayMap.HidePlayer(true);
					break;
				//七日充值
				case "CZJiangLiPanel":
					UIPanelState = CZJL;
					CzJlFlag = true;
					DisplayMap.HidePlayer(true);
					break;
				//签到
				case "SignInPanel":
					UIPanelState = EVERYDAY;
					everydayFlag = true;
					DisplayMap.HidePlayer(true);
					break;
				//神起时装
				case "SQSJPanel":
					UIPanelState = SHENQI;
					shenqiFlag = true;
					DisplayMap.HidePlayer(true);
					break;
				//首冲
				case "shouchongPanel":
					UIPanelState = SHOUCHONG;
					shouchongFlag = true;
					DisplayMap.HidePlayer(true);
					break;
				//再次充值
				case "svipPanel":
					UIPanelState = SVIP;
					svipFlag = true;
					DisplayMap.HidePlayer(true);
					break;
				//超值特惠
				case "chaozhiPanel":
					UIPanelState = CHAOZHI;
					chaozhiFlag = true;
					DisplayMap.HidePlayer(true);
					break;
			    //小精灵转移
                case "TransferPanel":
                        UIPanelState = TRANSFER;
                        transferFlag = true;
                        DisplayMap.HidePlayer(true);
				     break;
				//基金
				case "JiJinPanel":
                        UIPanelState = JIJIN;
                        JiJinFlag = true;
                        DisplayMap.HidePlayer(true);
			             break;
                //邮件
                case "EmailPanel":
                        UIPanelState = EMAIL;
                        EmailFlag = true;
				    break;
                //坐骑
                case "MountPanel":
                        UIPanelState = MOUNT;
                        MountFlag = true;
					    DisplayMap.HidePlayer(true);
				        break;
			  //转生师者
			  case "ZhuanShengShiZhe":
			  		UIPanelState = ZHUANSHENGSHIZHE;
			  		ZhuanShengShiZheFlag = true;
			  		break;
			  //转生成功预设体
			  case "ZhuanShengSuccessPrefab":
			  		UIPanelState = ZHUANSHENSUCESS;
			  		ZhuanShengSuccessFlag = true;
			  		break;	
				//八卦界面
				case "EightDiagramsPanel":
						UIPanelState = EIGHTDIAGRAMS;
						eightDiagramsOpenFlag = true;
					break;
			
				//皇权争霸
				case "ImperialHegemonyPanel":
						UIPanelState = IMPERIALHEGEMONY;
						impHegemonyOpenFlag = true;
						break;
				case "KaifuActivityPanel":
					UIPanelState = KAIFU;
					KaifuPanelFlag = true;
					DisplayMap.HidePlayer(true);
					break;
					
			 //游戏指运
			 case "GameInstructionPanel":
					// GameInstructionPanel and NewPlayerTips set only UIPanelState and raise no
					// open flag.
					UIPanelState = GAMEINST;
					break;
			 //新手提示
			 case "NewPlayerTips":
			 		UIPanelState = NEWPLAYERTIPS;
			 		break;
			 //福利面板
			 case "FULIPanel":
					UIPanelState = FULI;
					fuliFlag = true;
				    DisplayMap.HidePlayer(true);
			        break;
			case "9UGiftPanel":
					UIPanelState = JYGIFT;
					jyopenFlag = true;
					 DisplayMap.HidePlayer(true);
			        break;
			 //开服四喜
			 case "SiHuoPanel":
					UIPanelState = SIHUO;
					sihuoFlag = true;
					DisplayMap.HidePlayer(true);
				    break;
			 case "ActivityTipsPanel":
					// The tip cases write TipsPanelState, not UIPanelState, so they can be opened
					// without changing the main panel state.
					TipsPanelState = ACTIPS;
					ActTipsopenFlag = true;
					break;
			 case "ActivateTipsPanel":
					TipsPanelState = AVATIPS;
					AcvaTipsopenFlag = true;
					break;
			 case "ChangItemTipsPanel":
					TipsPanelState = CITIPS;
					ChangTipsopenFlag = true;
					break;
			 case "EquipTipsPanel":
					TipsPanelState = EQTIPS;
					EquipTipsopenFlag = true;
					break;
			 case "TaskTipsPanel":
					TipsPanelState = TSTIPS;
					TaskTipsopenFlag = true;
					break;

			 // VIPAlertPanel and HDTSPanel are two of the names let through the smelterTipsPanel
			 // check at the top.
			 case "VIPAlertPanel":
					TipsPanelState = VIPALERT;
					VipAlertFlag = true;
					break;
			 case "HDTSPanel":
					TipsPanelState = HDTSMSG;
					HdtsFlag = true;
					break;
			 // The count-time, ZYZ and team-popup cases only raise a flag and leave both state
			 // fields as they were.
			 case "FBCOUNTTIME":
					fbcountopenFlag = true;
					break;
			 case "PKCOUNTTIME":
					pkcountopenFlag = true;
					break;
			 case "ZYZPanel":
				 zyzopenFlag = true;
				 break;
			 case "TeamInvitePanel":
				 TeamInviteopenFlag = true;
				 break;
			 case "TeamReqPanel":
				 TeamReqopenFlag = true;
				 break;
			// SmelterTips is not among the names exempted at the top, so while smelterTipsPanel
			// exists it never reaches this case.
			case "SmelterTips":
                UIPanelState = SMELTERTIPS;
                SmelterTipsFlag = true;
                break;
			case "GuildTipsPanel":
					UIPanelState = GUILDTIPS;
					GuildTipsFlag = true;
				break;
			case "rechargeActivity":
					UIPanelState = RECHARGEACTIVITY;
					rechargeActivityFlag = true;
				break;
			case "OfflinePanel":
					UIPanelState = OFFLINE;
					offLineFlag = true;
				break;
			}
             // The path uses objname as it stands after the switch. For example, "SellPanel"
             // becomes Global.ASSERT_PATH + "EquipPanel.assetbundle". cbfunc and param travel
             // inside the AssetInfo, which is marked as a PANEL task.
             AssetInfo ai = new AssetInfo(Global.ASSERT_PATH + objname + ".assetbundle", cbfunc, param);
             ai.tasktype = TaskType.PANEL;
             _addJob(ai);
		}
		/// <summary>
		/// Keeps one path per state, and a later call for the same state overwrites the earlier
		/// path. States found in _ignoreList are never stored, and any entry they already have is
		/// left untouched.
		/// </summary>
		void AddStateToUrlMap(int state, string path)
		{
			if (_ignoreList.Contains(state))
				return;
			if (stateUrlMap.ContainsKey(state))
			{
				stateUrlMap[state] = path;
			}
			else
			{
				stateUrlMap.Add(state, path);
			}
		}

		// <summary>
		// 请求加载抢婚礼包面板
		// </summary>
		private void loadQHLB(Object prefab, object param)
		{
			// The three-part guard makes a stale completion do nothing, for example when the user
			// moved to another panel before the download finished. It also prevents a second copy
			// when the panel already exists. param is unboxed as int, so a null or non-int param
			// throws at mFromID.
			if (UIPanelState == QHLB && QHLBopenFlag && qhlbPanel == null)
			{
				qhlbPanel = (GameObject)Instantiate(prefab);
				//** 播放UI菜单打开的音效 **//
				Global.UIOpenSound();
				// Setting transform.parent keeps the world pose. Resetting the local scale and
				// position afterwards places the panel at the BGController origin at unit scale.
				qhlbPanel.transform.parent = this.BGController.transform;
				qhlbPanel.transform.localScale = Vector3.one;
				qhlbPanel.transform.localPosition = Vector3.zero;
				JiaZai.SetActive(false);
				// The quit target is switched to this panel on each successful open. Every loader
				// here except loadRCHD does the same with its own constant.
				_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITQHLBPANEL;
				QHLB qhlb = qhlbPanel.GetComponent<QHLB>();
				qhlb._UIMsgReceive = this;
				qhlb.mFromID = (int)param;
				Global.mInterClient.IconTalk("qhlb", string.Empty, "100");
			}
		}
		 /// <summary>
		/// 请求加载竞技宣言面板
		/// </summary>
		private void loadKFYL(Object prefab, object param)
		{
			if (UIPanelState == KFYL && KFYLopenFlag && kfylPanel == null)
			{
				kfylPanel = (GameObject)Instantiate(prefab);
				//** 播放UI菜单打开的音效 **//
				Global.UIOpenSound();
				kfylPanel.transform.parent = this.BGController.transform;
				kfylPanel.transform.localScale = Vector3.one;
				// This panel sits 28 units below the parent origin, not at the origin like most
				// others.
				kfylPanel.transform.localPosition = new Vector3(0f, -28f, 0f);
				_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITKFYLPANEL;
				KFYL kfyl = kfylPanel.GetComponent<KFYL>();
				kfyl._UIMsgReceive = this;
				kfyl.mFromID = (int)param;
				// Unlike the IconTalk loaders, this one requests a shop list and passes the KFYL
				// state constant as its first argument.
				Global.mInterClient.VcoinShopList(KFYL, 0);
			}
		}
		/// <summary>
		/// 加载战舰晋级请求
		/// </summary>
		private void loadZJJN(Object prefab, object param)
		{
			if (UIPanelState == ZJJN && ZJJNopenFlag && zjjnPanel == null)
			{
				zjjnPanel = (GameObject)Instantiate(prefab);
				//** 播放UI菜单打开的音效 **//
				Global.UIOpenSound();
				zjjnPanel.transform.parent = this.BGController.transform;
				zjjnPanel.transform.localScale = Vector3.one;
                    zjjnPanel.transform.localPosition = Vector3.zero;
				_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITZJJNPANEL;
				ZJJN zjjn = zjjnPanel.GetComponent<ZJJN>();
				zjjn._UIMsgReceive = this;
				zjjn.mFromID = (int)param;
				Global.mInterClient.IconTalk("zjjn", string.Empty, "100");
			}
		}

		/// <summary>
		/// 请求加载全网返利面板
		/// </summary>
		private void loadQWFW(Object prefab, object param)
		{
			if (UIPanelState == QWFW && QWFWopenFlag && qwfwPanel == null)
			{
				qwfwPanel = (GameObject)Instantiate(prefab);
				//** 播放UI菜单打开的音效 **//
				Global.UIOpenSound();
				qwfwPanel.transform.parent = this.BGController.transform;
                    qwfwPanel.transform.localScale = Vector3.one;
                    qwfwPanel.transform.localPosition = Vector3.zero;
				_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITQWFWPANEL;
				QWFW qwfw = qwfwPanel.GetComponent<QWFW>();
				qwfw._UIMsgReceive = this;
				qwfw.mFromID = (int)param;
				Global.mInterClient.IconTalk("qwfw", string.Empty, "100");
			}
		}
		  /// <summary>
		/// 请求加载追忆回忆面板
		/// </summary>
		private void loadZGBQ(Object prefab, object param)
		{
			if (UIPanelState == ZGBQ && ZGBQopenFlag && zgbqPanel == null)
			{
				zgbqPanel = (GameObject)Instantiate(prefab);
				//** 播放UI菜单打开的音效 **//
				Global.UIOpenSound();
				zgbqPanel.transform.parent = this.BGController.transform;
				zgbqPanel.transform.localScale = Vector3.one;
				zgbqPanel.transform.localPosition = Vector3.zero;
				_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITZGBQPANEL;
				ZGBQ zgbq = zgbqPanel.GetComponent<ZGBQ>();
				zgbq._UIMsgReceive = this;
				zgbq.mFromID = (int)param;
				Global.mInterClient.IconTalk("zgbq", string.Empty, "100");
			}
		}
		/// <summary>
		/// 加载征战荣耀
		/// </summary>
		/// <param name="prefab"></param>
		/// <param name="param"></param>
		private void loadZZHY(Object prefab, object param)
		{
			if (UIPanelState == ZZHY && ZZHYopenFlag && zzhyPanel == null)
			{
				zzhyPanel = (GameObject)Instantiate(prefab);
				//** 播放UI菜单打开的音效 **//
				Global.UIOpenSound();
				zzhyPanel.transform.parent = this.BGController.transform;
				zzhyPanel.transform.localScale = Vector3.one;
				zzhyPanel.transform.localPosition = Vector3.zero;
				_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITZZHYPANEL;
				// The ZZHY component receives the same back-reference and param-based mFromID as
				// the other sibling loaders.
				ZZHY zzhy = zzhyPanel.GetComponent<ZZHY>();
				zzhy._UIMsgReceive = this;
				zzhy.mFromID = (int)param;
				Global.mInterClient.IconTalk("svip", string.Empty, "100");
			}
		}
                        /// <summary>
        /// 请求加载热聊活动面板
        /// </summary>
        private  void loadRCHD(Object prefab, object param)
        {
            if (UIPanelState == RCHD && RCHDopenFlag && rchdPanel == null)
            {
                rchdPanel = (GameObject)Instantiate(prefab);
                //** 播放UI菜单打开的音效 **//
                Global.UIOpenSound();
                // This loader parents the panel under Windows rather than BGController. It sets no
                // quit target and never reads param.
                rchdPanel.transform.parent = Windows.transform;
                rchdPanel.transform.localScale = Vector3.one;
                rchdPanel.transform.localPosition = Vector3.zero;
                JiaZai.SetActive(false);

                Global.mInterClient.IconTalk("rchd", string.Empty, "100");
            }
        }
		/// <summary>
		/// Compares the integer in version.inf with the "TesewanfaVersion" PlayerPrefs value, and
		/// downloads both XML files into the local cache only when the server number is larger. For
		/// example, with a stored 3 and a server "4", both files are fetched. If only rchd.xml
		/// succeeds, it is written but the stored version stays 3, so the next run fetches both
		/// again.
		/// </summary>
		IEnumerator loadTesewanfaXml()
		{
			WWW getVersion = new WWW(InterSource.StaticData.MAINURL + "data/xml/TesewanfaXml/version.inf");
			yield return getVersion;
			if (getVersion.error == null)
			{
				string Info = getVersion.text;
				// A missing key reads as 0, so any positive server version triggers a first
				// download. Text that does not parse as an int skips the download but still sets
				// the ready flag.
				int newVersion = 0, oldVersion = PlayerPrefs.GetInt("TesewanfaVersion", 0);
				if (int.TryParse(Info, out newVersion))
				{
					string directoryPath = InterSource.StaticData.SavePath + "/cache/data/xml/TesewanfaXml/";
					if (newVersion > oldVersion)
					{
						// Directory.CreateDirectory returns normally when the folder already
						// exists, so repeated refreshes can call it freely.
						System.IO.Directory.CreateDirectory(directoryPath);
						WWW getrchd = new WWW(InterSource.StaticData.MAINURL + "data/xml/TesewanfaXml/rchd.xml");
						// Both requests start before the first yield, so they download at the same
						// time. The two yields then wait for each one in turn.
						WWW getfbxt = new WWW(InterSource.StaticData.MAINURL + "data/xml/TesewanfaXml/fbxt.xml");
						yield return getrchd;
						if (getrchd.error == null)
						{
							Global.WriteBytes(InterSource.StaticData.SavePath + "/cache/data/xml/TesewanfaXml/rchd.xml",getrchd.bytes);
						}
						yield return getfbxt;
						if (getfbxt.error == null)
						{
							Global.WriteBytes(InterSource.StaticData.SavePath + "/cache/data/xml/TesewanfaXml/fbxt.xml", getfbxt.bytes);
						}
						if (getrchd.error == null && getfbxt.error == null)
						{
							PlayerPrefs.SetInt("TesewanfaVersion", newVersion);
						}
					}
				}
				// Setting this releases loadTesewanfaAllResource.
				TesewanfaReady = 1;
			}
			else
			{
				Debug.Log("loadTesewanfaXmlError:" + getVersion.error);
				// A failed version request keeps the cached lists; the waiting panel still opens.
				TesewanfaReady = 1;
			}
		}
		/// <summary>
		/// Same version-gated refresh as the Tesewanfa coroutine, using the BossXml folder, the
		/// "BossVersion" key and the files jyboss.xml and sjboss.xml. Its end sets BossReady, which
		/// loadBossAllResource waits on.
		/// </summary>
		IEnumerator loadBossXml()
		{
			WWW getVersion = new WWW(InterSource.StaticData.MAINURL + "data/xml/BossXml/version.inf");
			yield return getVersion;
			if (getVersion.error == null)
			{
				string Info = getVersion.text;
				int newVersion = 0, oldVersion = PlayerPrefs.GetInt("BossVersion", 0);
				if (int.TryParse(Info, out newVersion))
				{
					string directoryPath = InterSource.StaticData.SavePath + "/cache/data/xml/BossXml/";
					if (newVersion > oldVersion)
					{
						System.IO.Directory.CreateDirectory(directoryPath);
						WWW getjyboss = new WWW(InterSource.StaticData.MAINURL + "data/xml/BossXml/jyboss.xml");
						WWW getsjboss = new WWW(InterSource.StaticData.MAINURL + "data/xml/BossXml/sjboss.xml");
						yield return getjyboss;
						if (getjyboss.error == null)
						{
							Global.WriteBytes(InterSource.StaticData.SavePath + "/cache/data/xml/BossXml/jyboss.xml",getjyboss.bytes);
						}
						yield return getsjboss;
						if (getsjboss.error == null)
						{
							Global.WriteBytes(InterSource.StaticData.SavePath + "/cache/data/xml/BossXml/sjboss.xml", getsjboss.bytes);
						}
						// The version is recorded only when both files arrived, so a partial
						// failure is retried on the next refresh.
						if (getjyboss.error == null && getsjboss.error == null)
						{
							PlayerPrefs.SetInt("BossVersion", newVersion);
						}
					}
				}
				// Setting this releases loadBossAllResource.
				BossReady = 1;
			}
			else
			{
				Debug.Log("loadBossXmlError:" + getVersion.error);
				// A failed version request keeps the cached lists; the waiting panel still opens.
				BossReady = 1;
			}
		}
		/// <summary>
		/// Hands off to a coroutine, because the panel may have to wait for loadTesewanfaXml to
		/// finish.
		/// </summary>
		private void loadTesewanfaPanel(Object prefab, object param)
		{
			StartCoroutine(loadTesewanfaAllResource(prefab, param));
		}
		IEnumerator loadTesewanfaAllResource(Object prefab, object param)
		{
			// Checks once per frame. The panel is not built while TesewanfaReady stays 0.
			while (TesewanfaReady == 0)
				yield return 0;
			// The ready wait can span frames, so the state, flag and instance are checked only
			// after it, against the state at that moment.
			if (UIPanelState == TESEWANFA && TesewanfaPanelopenFlag && tesewanfaPanel == null)
			{
				tesewanfaPanel = (GameObject)Instantiate(prefab);
				tesewanfaPanel.name = "tesewanfaPanel";
				//** 播放UI菜单打开的音效 **//
				Global.UIOpenSound();
                tesewanfaPanel.transform.parent = _BGController.transform;
				tesewanfaPanel.transform.localScale = Vector3.one;
				tesewanfaPanel.transform.localPosition = Vector3.zero;
				JiaZai.SetActive(false);
				_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITTESEWANFAPANEL;
				// OpenPanel gets the TeseOrBoss value recorded when the request was made, and the
				// int param as its second argument.
				tesewanfaPanel.GetComponent<TesewanfaPanel>().OpenPanel(TeseOrBoss, (int)param);
			}
			// The flag is reset whether or not a panel was built, so the next open waits for the
			// XML coroutine to set it again.
			TesewanfaReady = 0;
		}
		private void loadBossPanel(Object prefab, object param)
		{
			StartCoroutine(loadBossAllResource(prefab, param));
		}
		/// <summary>
		/// Mirrors loadTesewanfaAllResource, gated on BossReady and the BOSSITEM state.
		/// </summary>
		IEnumerator loadBossAllResource(Object prefab, object param)
		{
			while (BossReady == 0)
				yield return 0;
			if (UIPanelState == BOSSITEM && bossOpenFlag && BOSSPanel == null)
			{
				BOSSPanel = (GameObject)Instantiate(prefab);
				BOSSPanel.name = "bossdiaoluoPanel";
				//** 播放UI菜单打开的音效 **//
				Global.UIOpenSound();
                BOSSPanel.transform.parent = _BGController.transform;
				BOSSPanel.transform.localScale = Vector3.one;
				BOSSPanel.transform.localPosition = Vector3.zero;
				JiaZai.SetActive(false);
				_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITBOSSPANEL;
				// The boss panel uses the same TesewanfaPanel component. Here param goes into
				// mFromID and OpenPanel is given -1 instead.
				TesewanfaPanel tesewanfa = BOSSPanel.GetComponent<TesewanfaPanel>();
				tesewanfa.mFromID = (int)param;
				tesewanfa.OpenPanel(TeseOrBoss, -1);
			}
			// Cleared after every run, like TesewanfaReady, so each boss open needs a fresh
			// BossReady.
			BossReady = 0;
		}
		 /// <summary>
        /// 请求加载宝-奖励
        /// </summary>
        private  void loadBONUS(Object prefab, object param)
        {
            if (UIPanelState == BONUS && bonusopenFlag && bonusPanel == null)
            {
                bonusPanel = (GameObject)Instantiate(prefab);
                //** 播放UI菜单打开的音效 **//
                Global.UIOpenSound();
                bonusPanel.transform.parent = this.BGController.transform;
                bonusPanel.transform.localScale = Vector3.one;
                // param is ignored here, and the component gets only the back-reference, not an
                // mFromID.
                bonusPanel.transform.localPosition = new Vector3(0f, -4f, 0f);
                JiaZai.SetActive(false);
                _GamePanelOut.OutTarget = GamePanelOut.PanelName.CLOSEBONUS;
                bonusPanel.GetComponent<TreasureDig>()._UIMsgReceive = this;
                Global.mInterClient.IconTalk("TreasureDig", string.Empty, "100");
            }
        }
		 /// <summary>
        /// 请求加载宝-铸造
        /// </summary>
        private  void loadBONUSITEM( Object prefab, object param)
        {
            if (UIPanelState == BONUSITEM && bonusitemopenFlag && BonusItemPanel == null)
            {
                BonusItemPanel = (GameObject)Instantiate(prefab);
                //** 播放UI菜单打开的音效 **//
                Global.UIOpenSound();
                BonusItemPanel.transform.parent = this.BGController.transform;
                BonusItemPanel.transform.localScale = Vector3.one;
                BonusItemPanel.transform.localPosition = Vector3.zero;
                JiaZai.SetActive(false);
                _GamePanelOut.OutTarget = GamePanelOut.PanelName.CLOSEBONUSITEM;
                BonusItemPanel.GetComponent<TreasureItem>()._UIMsgReceive = this;
                // Sends the same "TreasureDig" key as loadBONUS, but with "101" where loadBONUS
                // sends "100".
                Global.mInterClient.IconTalk("TreasureDig", string.Empty, "101");
            }
        }
		/// <summary>
		/// 请求加载七日
		/// </summary>
		private void loadSEVENDAY(Object prefab, object param)
		{
			if (UIPanelState == SEVENDAY && sevendayFlag && sevendayPanel == null)
			{
				sevendayPanel = (GameObject)Instantiate(prefab);
				//** 播放UI菜单打开的音效 **//
				Global.UIOpenSound();
				sevendayPanel.transform.parent = this.BGController.transform;
                    sevendayPanel.transform.localScale = Vector3.one;
				// Offset 10.5 units below the parent origin. loadCzJl uses the same offset.
				sevendayPanel.transform.localPosition = new Vector3(0f, -10.5f, 0f);
				JiaZai.SetActive(false);
				_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUIT7DAYPANEL;
				SevenDay sevenDay = sevendayPanel.GetComponent<SevenDay>();
				sevenDay._UIMsgReceive = this;
				sevenDay.mFromID = (int)param;
				Global.mInterClient.IconTalk("qrhl", string.Empty, "100");
			}
		}
		 /// <summary>
		/// 请求加载七日充值
		/// </summary>
		private void loadCzJl(Object prefab, object param)
		{
			if (UIPanelState == CZJL && CzJlFlag && CzJlPanel == null)
			{
				CzJlPanel = (GameObject)Instantiate(prefab);
				//** 播放UI菜单打开的音效 **//
				Global.UIOpenSound();
				CzJlPanel.transform.parent = this.BGController.transform;
				CzJlPanel.transform.localScale = Vector3.one;
				CzJlPanel.transform.localPosition = new Vector3(0f, -10.5f, 0f);
				_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITCZJL;
				SevenDayCz sevenDayCz = CzJlPanel.GetComponent<SevenDayCz>();
				sevenDayCz._UIMsgReceive = this;
			    // param must be an InterSource.Msgparam. Its msgDirection becomes mFromID, and its
			    // param, read as an int, picks the request: 0 sends "qtcz", 1 sends "jfdh", and
			    // any other value opens the panel with no request.
			    InterSource.Msgparam msg = (InterSource.Msgparam) param;
				sevenDayCz.mFromID = msg.msgDirection;
                switch ((int)msg.param)
                {
                    case 0:
                        Global.mInterClient.IconTalk("qtcz", string.Empty, "100");
                        break;
                    case 1:
                        Global.mInterClient.IconTalk("jfdh", string.Empty, "100");
                        break;
                }

			}
		}
		 /// <summary>
		/// 请求加载签到
		/// </summary>
		private void loadEVERYDAY(Object prefab, object param)
		{
			if (UIPanelState == EVERYDAY && everydayFlag && everydayPanel == null)
			{
				everydayPanel = (GameObject)Instantiate(prefab);
				//** 播放UI菜单打开的音效 **//
				Global.UIOpenSound();
				everydayPanel.transform.parent = this.BGController.transform;
				everydayPanel.transform.localScale = Vector3.one;
				everydayPanel.transform.localPosition = Vector3.zero;
				JiaZai.SetActive(false);
				_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITEVERYDAYPANEL;
				// The component is kept in mSignIn, not a local variable, so it stays reachable
				// after this method returns.
				mSignIn = everydayPanel.GetComponent<EveryDay>();
				mSignIn._UIMsgReceive = this;
                mSignIn.mFromID = (int)param;
                Global.mInterClient.IconTalk("meiriqiandao", string.Empty, "100");
			}
		}
		 /// <summary>
		/// 请求加载基金
		/// </summary>
		private void loadJIJIN(Object prefab, object param)
		{
			if (UIPanelState == JIJIN && JiJinFlag && jijinPanel == null)
			{
				jijinPanel = (GameObject)Instantiate(prefab);
				//** 播放UI菜单打开的音效 **//
				Global.UIOpenSound();
				jijinPanel.transform.parent = this.BGController.transform;
					jijinPanel.transform.localScale = Vector3.one;
                // Offset 5 units below the parent origin.
                jijinPanel.transform.localPosition = new Vector3(0f, -5f, 0f);
				_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITJIJINPANEL;
				JiJin jiJin = jijinPanel.GetComponent<JiJin>();
				jiJin._UIMsgReceive = this;
				jiJin.mFromID = (int)param;
                Global.mInterClient.IconTalk("foundation", string.Empty, "100");
			}
		}
		/// <summary>
		/// 请求加载福利
		/// </summary>
		private void loadFULI(Object prefab, object param)
		{
			if (UIPanelState == FULI && fuliFlag && fuliPanel == null)
			{
				fuliPanel = (GameObject)Instantiate(prefab);
				//** 播放UI菜单打开的音效 **//
				Global.UIOpenSound();
				fuliPanel.transform.parent = this.BGController.transform;
				fuliPanel.transform.localScale = Vector3.one;
				fuliPanel.transform.localPosition = new Vector3(0f, -19.5f, 0f);
				_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITFULIPANEL;
				Fuli fuli = fuliPanel.GetComponent<Fuli>();
				fuli._UIMsgReceive = this;
			    // Like loadCzJl, this expects a Msgparam. msg.param becomes fuli.State and picks
			    // the request: 0 sends "djlb", 2 sends "newcountdown", and other values send none.
			    InterSource.Msgparam msg = (InterSource.Msgparam) param;
				fuli.State = (int)msg.param;
                switch (fuli.State)
                {
                    case 0:
                        Global.mInterClient.IconTalk("djlb", string.Empty, "100");
                        break;
                    case 2:
                        Global.mInterClient.IconTalk("newcountdown", string.Empty, "100");
                        break;
				}
				// mFromID comes from msgDirection and is assigned only after the IconTalk call
				// above.
				fuli.mFromID = msg.msgDirection;
			}
		}
    }
