/*
 * Turns loaded UI prefabs into live panels for the UIMsgReceive component, with one loader per
 * panel kind, each taking the prefab and an untyped parameter. Most loaders create a panel only
 * when UIPanelState still names that panel, its open flag is set and its field is still null, so a
 * stale or repeated call creates nothing. A created panel is parented under BGController (a few go
 * under Windows, Login or the settings transform), reset to a fixed local scale and position, and
 * wired back to this receiver and the shared itemTipPanel. Many then hide JiaZai, set the quit
 * target on _GamePanelOut and send a request through Global.mInterClient. The count-time and ZYZ
 * loaders instead create one instance once and refresh its data on every call.
 */
using InterMsg;
using InterSource;
using UnityEngine;

public partial class UIMsgReceive : MonoBehaviour
{
	/// <summary>
	/// Opens the JY panel. Because of the three-part guard, a call that comes after UIPanelState
	/// has moved on, after jyopenFlag was cleared, or while a JY panel already exists, leaves the
	/// scene unchanged.
	/// </summary>
	private void loadJY(Object prefab, object param)
	{
		if (UIPanelState == JYGIFT && jyopenFlag && JYPanel == null)
		{
			JYPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			// Setting parent keeps the world transform, so scale and position are reset
			// afterwards. This puts the panel at the parent's origin, 10 units down on y, with
			// scale 1.
			JYPanel.transform.parent = BGController.transform;
			JYPanel.transform.localScale = Vector3.one;
			JYPanel.transform.localPosition = new Vector3(0f, -10f, 0f);
			JiaZai.SetActive(false);
			// Each loader that sets OutTarget overwrites it, so the target always names the most
			// recently opened of those panels.
			_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITJYPANEL;
			JYPanel.GetComponent<JYGift>()._UIMsgReceive = this;
			Global.mInterClient.IconTalk("jyhl", string.Empty, "100");
		}
	}

	/// <summary>
	/// Opens the SIHUO panel under the same guard as loadJY. param must be a boxed int, because
	/// unboxing to int throws for null or for any other boxed type.
	/// </summary>
	private void loadSIHUO(Object prefab, object param)
	{
		if (UIPanelState == SIHUO && sihuoFlag && SIHUOPanel == null)
		{
			SIHUOPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			SIHUOPanel.transform.parent = BGController.transform;
			SIHUOPanel.transform.localScale = Vector3.one;
			SIHUOPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITSIHUO;
			SiHuo siHuo = SIHUOPanel.GetComponent<SiHuo>();
			siHuo._UIMsgReceive = this;
			// The unboxing runs after the panel has been instantiated and assigned, so a bad param
			// throws here with SIHUOPanel already set.
			siHuo.mTime = (int)param;
			Global.mInterClient.IconTalk("marketer", string.Empty, "100");
		}
	}

	/// <summary>
	/// Opens the SHENQI panel. Here param must be a Msgparam: its msgDirection becomes mFromID, and
	/// its inner param must be a boxed int.
	/// </summary>
	private void loadSHENQI(Object prefab, object param)
	{
		if (UIPanelState == SHENQI && shenqiFlag && shenqiPanel == null)
		{
			shenqiPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			shenqiPanel.transform.parent = BGController.transform;
			shenqiPanel.transform.localScale = Vector3.one;
			shenqiPanel.transform.localPosition = new Vector3(0f, -25f, 0f);
			JiaZai.SetActive(false);
			_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITSHENQIPANEL;
			ShenQiShenJia shenQi = shenqiPanel.GetComponent<ShenQiShenJia>();
			// Turns on the panel's Loading object and sets StartScroll before the IconTalk call
			// goes out.
			shenQi.Loading.SetActive(true);
			shenQi.StartScroll = true;
			shenQi.mFromID = ((Msgparam)param).msgDirection;
			// The inner int is sent as text. For example, an inner param of 5 is sent as "5",
			// while the other IconTalk calls in this file pass fixed strings.
			Global.mInterClient.IconTalk("hjwq", string.Empty, ((int)((Msgparam)param).param).ToString());
		}
	}

	/// <summary>
	/// Opens the SHOUCHONG panel. Unlike most loaders it leaves JiaZai as it is, and it unboxes
	/// param as an int into mFromID.
	/// </summary>
	private void loadSHOUCHONG(Object prefab, object param)
	{
		if (UIPanelState == SHOUCHONG && shouchongFlag && shouchongPanel == null)
		{
			shouchongPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			shouchongPanel.transform.parent = BGController.transform;
			shouchongPanel.transform.localScale = Vector3.one;
			shouchongPanel.transform.localPosition = Vector3.zero;
			_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITSHOUCHONGPANEL;
			ShouChong shouChong = shouchongPanel.GetComponent<ShouChong>();
			shouChong._UIMsgReceive = this;
			shouChong.mFromID = (int)param;
			Global.mInterClient.IconTalk("sclb", string.Empty, "100");
		}
	}

	private void loadSVIP(Object prefab, object param)
	{
	}

	/// <summary>
	/// Opens the CHAOZHI panel the same way loadSHOUCHONG opens its panel, and it also leaves
	/// JiaZai untouched.
	/// </summary>
	private void loadCHAOZHI(Object prefab, object param)
	{
		if (UIPanelState == CHAOZHI && chaozhiFlag && chaozhiPanel == null)
		{
			chaozhiPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			chaozhiPanel.transform.parent = BGController.transform;
			chaozhiPanel.transform.localScale = Vector3.one;
			chaozhiPanel.transform.localPosition = Vector3.zero;
			_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITCHAOZHIPANEL;
			ChaoZhiHaoLi chaoZhi = chaozhiPanel.GetComponent<ChaoZhiHaoLi>();
			chaoZhi._UIMsgReceive = this;
			chaoZhi.mFromID = (int)param;
			Global.mInterClient.IconTalk("czhl", string.Empty, "100");
		}
	}

	/// <summary>
	/// Opens the bonus depot as an Equip component in TreasureHuntDeport mode. loadEQUIP, loadSell
	/// and loadDEPOT build the same Equip component and differ mainly in mMode and in the field
	/// that keeps it.
	/// </summary>
	private void loadBONUSDEPOT(Object prefab, object param)
	{
		if (UIPanelState == BONUSDEPOT && bonusdepotopenFlag && bonusdepotPanel == null)
		{
			bonusdepotPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			bonusdepotPanel.transform.parent = BGController.transform;
			bonusdepotPanel.transform.localScale = Vector3.one;
			bonusdepotPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			mBonusDepot = bonusdepotPanel.GetComponent<Equip>();
			mBonusDepot.mItemTipPanel = itemTipPanel;
			mBonusDepot._UIMsgReceive = this;
			// The tip panel, rotary controllers and other-player status are all passed in before
			// mMode is chosen.
			mBonusDepot._RotaryContrillers = Rotary;
			mBonusDepot._OtherPlayerStatus = OplayerS;
			mBonusDepot.mMode = Equip.EquipMode.TreasureHuntDeport;
			_GamePanelOut.OutTarget = GamePanelOut.PanelName.CLOSEBONUSDEPOT;
		}
	}

	/// <summary>
	/// Opens the attribute panel. param is ignored, and no quit target is set here.
	/// </summary>
	private void loadROLE(Object prefab, object param)
	{
		if (UIPanelState == ROLE && AttributeopenFlag && attributePanel == null)
		{
			attributePanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			attributePanel.transform.parent = BGController.transform;
			attributePanel.transform.localScale = Vector3.one;
			attributePanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			_Attribute = attributePanel.GetComponent<Attribute>();
			_Attribute._UiMsgReceive = this;
			_Attribute.mItemTipPanel = itemTipPanel;
		}
	}

	/// <summary>
	/// Opens the medal panel and copies mMedalEnableLevel into it when the panel is created.
	/// </summary>
	private void loadMEDAL(Object prefab, object param)
	{
		if (UIPanelState == MEDAL && MedalopenFlag && medalPanel == null)
		{
			medalPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			medalPanel.transform.parent = BGController.transform;
			medalPanel.transform.localScale = Vector3.one;
			medalPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			mMedal = medalPanel.GetComponent<Medal>();
			mMedal.mUiMsgReceive = this;
			mMedal.mMedalEnableLevel = mMedalEnableLevel;
		}
	}

	/// <summary>
	/// Opens the Equip panel in Equip mode. param may be null or a string; any other value makes
	/// the string cast below throw.
	/// </summary>
	private void loadEQUIP(Object prefab, object param)
	{
		if (UIPanelState == EQUIP && EquipopenFlag && equipPanel == null)
		{
			equipPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			equipPanel.transform.parent = BGController.transform;
			equipPanel.transform.localScale = Vector3.one;
			equipPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			EquipPanelObj = equipPanel.GetComponent<Equip>();
			EquipPanelObj._UIMsgReceive = this;
			EquipPanelObj.mItemTipPanel = itemTipPanel;
			EquipPanelObj._RotaryContrillers = Rotary;
			EquipPanelObj._OtherPlayerStatus = OplayerS;
			EquipPanelObj.mMode = Equip.EquipMode.Equip;
			if (param != null)
			{
				// Only "1" has an effect, turning on showPutToDepot. Any other string leaves the
				// panel's default in place.
				switch ((string)param)
				{
				case "1":
					EquipPanelObj.showPutToDepot = true;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Opens the activity panel 20 units above the parent origin. param must be a boxed int, which
	/// is converted to ActivityController.ActivityType and passed to Init after the back-reference
	/// is set.
	/// </summary>
	private void loadActivate(Object prefab, object param)
	{
		if (UIPanelState == ACTIVITY && ActivityFlag && ActivityPanel == null)
		{
			ActivityPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			ActivityPanel.transform.parent = BGController.transform;
			ActivityPanel.transform.localScale = Vector3.one;
			ActivityPanel.transform.localPosition = new Vector3(0f, 20f, 0f);
			JiaZai.SetActive(false);
			_activityController = ActivityPanel.GetComponent<ActivityController>();
			_activityController._UiMsgReceive = this;
			_activityController.Init((ActivityController.ActivityType)(int)param);
		}
	}

	/// <summary>
	/// Opens the sell panel as an Equip in Sell mode. param must be a boxed uint, since a boxed int
	/// fails to unbox as uint, and it becomes NpcID.
	/// </summary>
	private void loadSell(Object prefab, object param)
	{
		if (UIPanelState == SELL && SellFlag && SellPanel == null)
		{
			SellPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			SellPanel.transform.parent = BGController.transform;
			SellPanel.transform.localScale = Vector3.one;
			SellPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			mSellPanel = SellPanel.GetComponent<Equip>();
			mSellPanel.mItemTipPanel = itemTipPanel;
			mSellPanel._UIMsgReceive = this;
			mSellPanel._RotaryContrillers = Rotary;
			mSellPanel._OtherPlayerStatus = OplayerS;
			mSellPanel.mMode = Equip.EquipMode.Sell;
			mSellPanel.NpcID = (uint)param;
		}
	}

	/// <summary>
	/// Opens the liveness panel. The quit target is set before JiaZai is hidden, and param is
	/// unboxed as an int into the controller's mFromID.
	/// </summary>
	private void loadLivenessPanel(Object prefab, object param)
	{
		if (UIPanelState == LIVENESS && LivenessFlag && livenessPanel == null)
		{
			livenessPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			livenessPanel.transform.parent = BGController.transform;
			livenessPanel.transform.localScale = Vector3.one;
			livenessPanel.transform.localPosition = Vector3.zero;
			_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITLIVENESSPANEL;
			JiaZai.SetActive(false);
			livenessPanel.GetComponent<LivenessController>().mFromID = (int)param;
		}
	}

	/// <summary>
	/// Opens the transfer panel under Windows rather than BGController, scaled by 1.3 on every
	/// axis.
	/// </summary>
	private void loadTransferPanel(Object prefab, object param)
	{
		if (UIPanelState == TRANSFER && transferFlag && transferPanel == null)
		{
			transferPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			transferPanel.transform.parent = Windows.transform;
			transferPanel.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			transferPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			// The int param goes to DisplayMap.mTransferState rather than to a component on the
			// new panel.
			DisplayMap.mTransferState = (int)param;
		}
	}

	/// <summary>
	/// Opens the depot as an Equip in Depot mode, wired the same way as the bonus depot and sell
	/// panels.
	/// </summary>
	private void loadDEPOT(Object prefab, object param)
	{
		if (UIPanelState == DEPOT && DepotopenFlag && DepotPanel == null)
		{
			DepotPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			DepotPanel.transform.parent = BGController.transform;
			DepotPanel.transform.localScale = Vector3.one;
			DepotPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			localDepot = DepotPanel.GetComponent<Equip>();
			localDepot.mItemTipPanel = itemTipPanel;
			localDepot._UIMsgReceive = this;
			localDepot._RotaryContrillers = Rotary;
			localDepot._OtherPlayerStatus = OplayerS;
			localDepot.mMode = Equip.EquipMode.Depot;
		}
	}

	/// <summary>
	/// Opens the wing panel, passing it mWingEnableLevel, the tip panel and this receiver.
	/// </summary>
	private void loadWING(Object prefab, object param)
	{
		if (UIPanelState == WING && mWingFlag && wingPanel == null)
		{
			wingPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			wingPanel.transform.parent = BGController.transform;
			wingPanel.transform.localScale = Vector3.one;
			wingPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			WingPanelObj = wingPanel.GetComponent<Wing>();
			WingPanelObj.mEnableLevel = mWingEnableLevel;
			WingPanelObj.itemTipPanel = itemTipPanel;
			WingPanelObj.mUiMsgReceive = this;
		}
	}

	/// <summary>
	/// The guard needs both mPortableShop and PortableShop to be null, so a leftover value in
	/// either field blocks a new shop.
	/// </summary>
	private void loadPORTABLESHOP(Object prefab, object param)
	{
		if (UIPanelState == PORTABLESHOP && PortableShopFlag && mPortableShop == null && PortableShop == null)
		{
			PortableShop = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			PortableShop.transform.parent = BGController.transform;
			PortableShop.transform.localScale = Vector3.one;
			PortableShop.transform.localPosition = Vector3.zero;
			mPortableShop = PortableShop.GetComponent<PortableShop>();
			mPortableShop.mUIMsgReceive = this;
			JiaZai.SetActive(false);
			// The shop list request goes out only after the component has its back-reference to
			// this receiver.
			Global.mInterClient.VcoinShopList(0, 1);
		}
	}

	/// <summary>
	/// Like the portable shop, the transaction panel needs both its component field and its object
	/// field to be null. OpenTransactionPanel runs last, after the back-reference and tip panel are
	/// set.
	/// </summary>
	private void loadTransaction(Object prefab, object param)
	{
		if (UIPanelState == TRANSACTION && TransactionFlag && TransactionObj == null && TransactionPanel == null)
		{
			TransactionPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			TransactionPanel.transform.parent = BGController.transform;
			TransactionPanel.transform.localScale = Vector3.one;
			TransactionPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			TransactionObj = TransactionPanel.GetComponent<Transaction>();
			TransactionObj._UIMsgReceive = this;
			TransactionObj.mItemTipPanel = itemTipPanel;
			TransactionObj.OpenTransactionPanel();
		}
	}

	/// <summary>
	/// Opens another player's property panel. param is a Msgparam whose msgDirection chooses the
	/// source: for 0, param holds a uint object id; for 1 and 2, it holds the player's name as a
	/// string.
	/// </summary>
	private void loadPlayerProperty(Object prefab, object param)
	{
		if (UIPanelState == PLATERPROPERTY && PlayerPropertyFlag && PlayerProperty == null && PlayerPropertyPanel == null)
		{
			uint objectId = 0u;
			DisplayObjectPlayer displayObjectPlayer = null;
			Msgparam msgparam = (Msgparam)param;
			// For direction 0 the object is looked up before anything is created. If find_object
			// returns null for that id, the method returns and no panel is made.
			if (msgparam.msgDirection == 0)
			{
				objectId = (uint)msgparam.param;
				displayObjectPlayer = (DisplayObjectPlayer)DisplayMap.mLayerMid.find_object(objectId);
				if (displayObjectPlayer == null)
				{
					return;
				}
			}
			PlayerPropertyPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			PlayerPropertyPanel.transform.parent = BGController.transform;
			PlayerPropertyPanel.transform.localScale = Vector3.one;
			PlayerPropertyPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITOTHEREQUIP;
			PlayerProperty = PlayerPropertyPanel.GetComponent<OtherPlayerProperty>();
			PlayerProperty._UiMsgReceive = this;
			PlayerProperty.itemTipPanel = itemTipPanel;
			// Direction 0 fills the target from the found object, using its mParam as TargetID and
			// its mName as name and label. It then calls InfoPlayer by name and SetDate, and the
			// return keeps the switch below from running.
			if (msgparam.msgDirection == 0)
			{
				PlayerProperty.TargetID = displayObjectPlayer.mParam;
				PlayerProperty.TargetName = displayObjectPlayer.mName;
				PlayerProperty.Label_Name.text = displayObjectPlayer.mName;
				Global.mInterClient.InfoPlayer(displayObjectPlayer.mName);
				PlayerProperty.SetDate();
				return;
			}
			// A direction other than 0, 1 or 2 still leaves the panel created and wired, but with
			// no target name and no InfoPlayer call.
			switch (msgparam.msgDirection)
			{
			case 1:
			{
				string targetName = (string)msgparam.param;
				Global.mInterClient.InfoPlayer(targetName);
				PlayerProperty.TargetName = targetName;
				PlayerProperty.Label_Name.text = targetName;
				break;
			}
			case 2:
			{
				string targetName = (string)msgparam.param;
				Global.mInterClient.InfoPlayer(targetName);
				PlayerProperty.TargetName = targetName;
				PlayerProperty.Label_Name.text = targetName;
				// Direction 2 differs from direction 1 only by this line. It appends rather than
				// assigns, so any text already in quitMsgParam stays in front of the suffix.
				_GamePanelOut.quitMsgParam += "_OpenIHAfterClose";
				break;
			}
			}
		}
	}

	/// <summary>
	/// Count-time panel, with no UIPanelState check and no open sound. The first call creates it
	/// under rotaryAnchor at (-80, 455); later calls reuse it and only pass the new param to
	/// setData.
	/// </summary>
	private void loadFBCOUNT(Object prefab, object param)
	{
		if (!fbcountopenFlag)
		{
			return;
		}
		if (fbcounttimePanel == null)
		{
			fbcounttimePanel = (GameObject)Instantiate(prefab);
			fbcounttimePanel.transform.parent = _GamePanelController.rotaryAnchor.transform;
			fbcounttimePanel.transform.localScale = Vector3.one;
			fbcounttimePanel.transform.localPosition = new Vector3(-80f, 455f, 0f);
			SetDepth(fbcounttimePanel, 0, 0);
		}
		fbcounttimePanel.GetComponent<FBCOUNTTIME>().setData(param);
	}

	/// <summary>
	/// Follows the same create-once, refresh-on-every-call pattern as loadFBCOUNT. This panel is
	/// parented to Windows and placed 100 units left of leftAnchor's x, read once when the panel is
	/// created.
	/// </summary>
	private void loadPKCOUNT(Object prefab, object param)
	{
		if (!pkcountopenFlag)
		{
			return;
		}
		if (pkcounttimePanel == null)
		{
			pkcounttimePanel = (GameObject)Instantiate(prefab);
			pkcounttimePanel.transform.parent = Windows.transform;
			pkcounttimePanel.transform.localScale = Vector3.one;
			pkcounttimePanel.transform.localPosition = new Vector3(leftAnchor.transform.localPosition.x - 100f, 0f, 0f);
		}
		PKCOUNTTIME pkCount = pkcounttimePanel.GetComponent<PKCOUNTTIME>();
		pkCount.rightAnchor = rightAnchor;
		// param is not used here; setData always receives 6.
		pkCount.setData(6);
	}

	/// <summary>
	/// Creates the ZYZ panel once under Windows, then on each call refreshes it from
	/// mInterClient.mBlackBoardMsg. param is ignored.
	/// </summary>
	private void loadZYZ(Object prefab, object param)
	{
		if (!zyzopenFlag)
		{
			return;
		}
		if (zyzPanel == null)
		{
			zyzPanel = (GameObject)Instantiate(prefab);
			zyzPanel.transform.parent = Windows.transform;
			zyzPanel.transform.localScale = Vector3.one;
			zyzPanel.transform.localPosition = Vector3.zero;
		}
		zyzPanel.GetComponent<ZYZ>().setData(Global.mInterClient.mBlackBoardMsg);
	}

	/// <summary>
	/// Opens the friends panel, calls FriendFresh on mInterClient, and then calls setInitData on
	/// the new panel.
	/// </summary>
	private void loadFRIEND(Object prefab, object param)
	{
		if (UIPanelState == FRIEND && FriendsopenFlag && friendsPanel == null)
		{
			friendsPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			friendsPanel.transform.parent = BGController.transform;
			friendsPanel.transform.localScale = Vector3.one;
			friendsPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			Global.mInterClient.FriendFresh();
			friendsPanel.GetComponent<Friends>().setInitData();
		}
	}

	/// <summary>
	/// Opens the email panel 317 units above the parent origin. JiaZai is left as it is, and param
	/// is unboxed as an int into mFromID.
	/// </summary>
	private void loadEMAIL(Object prefab, object param)
	{
		if (UIPanelState == EMAIL && EmailFlag && emailPanel == null)
		{
			emailPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			emailPanel.transform.parent = BGController.transform;
			emailPanel.transform.localScale = Vector3.one;
			emailPanel.transform.localPosition = new Vector3(0f, 317f, 0f);
			_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITEMAILPANEL;
			EmailController email = emailPanel.GetComponent<EmailController>();
			email.mItemTipPanel = itemTipPanel;
			email.mFromID = (int)param;
		}
	}

	/// <summary>
	/// This loader has no state, flag or null guard, so every call instantiates a new center panel
	/// under Login and overwrites AifengCenterPanel. Only the local scale is reset, and param must
	/// be a boxed int.
	/// </summary>
	private void LoadAifengCenterPanel(Object prefab, object param)
	{
		AifengCenterPanel = (GameObject)Instantiate(prefab);
		AifengCenterPanel.transform.parent = Login.transform;
		AifengCenterPanel.transform.localScale = Vector3.one;
		int interfaceId = (int)param;
		JiaZai.SetActive(false);
		AiFengCenterControl centerControl = AifengCenterPanel.GetComponent<AiFengCenterControl>();
		// do_ShowInterface is called only when a settings panel exists, because its
		// SettingPanelController is passed along. Otherwise the center panel is created but shows
		// no interface.
		if (settingPanel != null)
		{
			centerControl.do_ShowInterface(interfaceId, settingPanel.GetComponent<SettingPanelController>());
		}
	}

	/// <summary>
	/// Opens the guild panel. If the main character's mGuildName is anything other than the empty
	/// string, MyGuild_Click is called at once.
	/// </summary>
	private void loadGUILD(Object prefab, object param)
	{
		if (UIPanelState == GUILD && GuildopenFlag && guildPanel == null)
		{
			guildPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			guildPanel.transform.parent = BGController.transform;
			guildPanel.transform.localScale = Vector3.one;
			guildPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			if (Global.mInterClient.mMainCharacter.mGuildName != string.Empty)
			{
				guildPanel.GetComponent<Guild>().MyGuild_Click();
			}
			if (param != null)
			{
				// Uses as instead of a cast, so a non-string param is ignored rather than
				// throwing. Only "FromIH" calls DelayMemberList_Click with 0.2.
				string openedFrom = param as string;
				if (openedFrom != null && openedFrom == "FromIH")
				{
					guildPanel.GetComponent<Guild>().DelayMemberList_Click(0.2f);
				}
			}
		}
	}

	/// <summary>
	/// Opens the ranking panel and calls GetChartInfo with the arguments 100 and 0.
	/// </summary>
	private void loadRANK(Object prefab, object param)
	{
		if (UIPanelState == RANKING && RankopenFlag && rankingPanel == null)
		{
			rankingPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			rankingPanel.transform.parent = BGController.transform;
			rankingPanel.transform.localScale = Vector3.one;
			rankingPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			Global.mInterClient.GetChartInfo(100, 0);
		}
	}

	/// <summary>
	/// Opens the VIP panel, stores the int param as mFromID, and calls GetVipinfo with the main
	/// character's current mVip value.
	/// </summary>
	private void loadVIP(Object prefab, object param)
	{
		if (UIPanelState == VIP && vipopenFlag && VIPPanel == null)
		{
			VIPPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			VIPPanel.transform.parent = BGController.transform;
			VIPPanel.transform.localScale = Vector3.one;
			VIPPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITVIP;
			VIPPanel.GetComponent<VIP>().mFromID = (int)param;
			Global.mInterClient.GetVipinfo(Global.mInterClient.mMainCharacter.mVip);
		}
	}

	/// <summary>
	/// Opens the BMP panel when UIPanelState is CHONGZHI. Its component is ChongZhi, and SetDepth
	/// is called with 11 and 0 before JiaZai is hidden.
	/// </summary>
	private void loadBMP(Object prefab, object param)
	{
		if (UIPanelState == CHONGZHI && bmpopenFlag && BMPPanel == null)
		{
			BMPPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			BMPPanel.transform.parent = BGController.transform;
			BMPPanel.transform.localScale = Vector3.one;
			BMPPanel.transform.localPosition = Vector3.zero;
			SetDepth(BMPPanel, 11, 0);
			JiaZai.SetActive(false);
			BMPPanel.GetComponent<ChongZhi>()._UIMsgReceive = this;
			Global.mInterClient.IconTalk("jfdh", string.Empty, "101");
		}
	}

	/// <summary>
	/// Opens the settings panel under _BGController and stores its transform in mSettingTran. The
	/// three settings sub-panel loaders below use that transform as their parent.
	/// </summary>
	private void loadSET(Object prefab, object param)
	{
		if (UIPanelState == SET && SetopenFlag && settingPanel == null)
		{
			settingPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			settingPanel.transform.parent = _BGController.transform;
			settingPanel.transform.localScale = Vector3.one;
			settingPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			mSettingTran = settingPanel.transform;
			settingPanel.GetComponent<SettingPanelController>().Click_UI();
		}
	}

	/// <summary>
	/// Checks only UIPanelState and its own field, not SetopenFlag. The sub-panel goes under
	/// mSettingTran, so it nests inside the settings panel only when loadSET has already set that
	/// transform.
	/// </summary>
	private void loadUISettingPanel(Object prefab, object param)
	{
		if (UIPanelState == SET && uiSettingPanel == null)
		{
			uiSettingPanel = (GameObject)Instantiate(prefab);
			uiSettingPanel.transform.parent = mSettingTran;
			uiSettingPanel.transform.localScale = Vector3.one;
			uiSettingPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
		}
	}

	/// <summary>
	/// Works like loadUISettingPanel, but for the effect settings sub-panel.
	/// </summary>
	private void loadEffectSettingPanel(Object prefab, object param)
	{
		if (UIPanelState == SET && effectSettingPanel == null)
		{
			effectSettingPanel = (GameObject)Instantiate(prefab);
			effectSettingPanel.transform.parent = mSettingTran;
			effectSettingPanel.transform.localScale = Vector3.one;
			effectSettingPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
		}
	}

	/// <summary>
	/// Works like loadUISettingPanel, but for the music settings sub-panel.
	/// </summary>
	private void loadMusicSettingPanel(Object prefab, object param)
	{
		if (UIPanelState == SET && musicSettingPanel == null)
		{
			musicSettingPanel = (GameObject)Instantiate(prefab);
			musicSettingPanel.transform.parent = mSettingTran;
			musicSettingPanel.transform.localScale = Vector3.one;
			musicSettingPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
		}
	}

	/// <summary>
	/// Opens the skill panel under _BGController, the same parent loadSET uses, instead of
	/// BGController.
	/// </summary>
	private void loadSKILL(Object prefab, object param)
	{
		if (UIPanelState == SKILL && SkillopenFlag && skillPanel == null)
		{
			skillPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			skillPanel.transform.parent = _BGController.transform;
			skillPanel.transform.localScale = Vector3.one;
			skillPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			SkillPanelObj = skillPanel.GetComponent<Skill>();
			SkillPanelObj._UIMsgReceive = this;
		}
	}

	/// <summary>
	/// Opens the spirit panel, gives it the tip panel and calls IconTalk. Unlike most loaders, it
	/// sets no back-reference to this receiver.
	/// </summary>
	private void loadSPIRIT(Object prefab, object param)
	{
		if (UIPanelState == SPIRIT && SpiritopenFlag && spiritPanel == null)
		{
			spiritPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			spiritPanel.transform.parent = BGController.transform;
			spiritPanel.transform.localScale = Vector3.one;
			spiritPanel.transform.localPosition = Vector3.zero;
			JiaZai.SetActive(false);
			spiritPanelObj = spiritPanel.GetComponent<Spirit>();
			spiritPanelObj.mItemTipPanel = itemTipPanel;
			Global.mInterClient.IconTalk("ys", string.Empty, "100");
		}
	}

	/// <summary>
	/// Opens the eight diagrams panel 17 units down on y and points the quit target at it. UpdateUI
	/// is called before mFromID is assigned from the int param.
	/// </summary>
	private void loadEightDiagrams(Object prefab, object param)
	{
		if (UIPanelState == EIGHTDIAGRAMS && eightDiagramsOpenFlag && eightDiagramsPanel == null)
		{
			eightDiagramsPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			eightDiagramsPanel.transform.parent = BGController.transform;
			eightDiagramsPanel.transform.localScale = Vector3.one;
			eightDiagramsPanel.transform.localPosition = new Vector3(0f, -17f, 0f);
			JiaZai.SetActive(false);
			_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITEIGHTDIAGRAMSPANEL;
			EightDiagrams eightDiagrams = eightDiagramsPanel.GetComponent<EightDiagrams>();
			eightDiagrams.mItemTipPanel = itemTipPanel;
			eightDiagrams.UpdateUI();
			eightDiagrams.mFromID = (int)param;
		}
	}

	/// <summary>
	/// Opens the imperial hegemony panel 35 units down on y and calls RequestUIRefresh. The int
	/// param is stored both as mFromID and, as text, in quitMsgParam.
	/// </summary>
	private void loadImperialHegemony(Object prefab, object param)
	{
		if (UIPanelState == IMPERIALHEGEMONY && impHegemonyOpenFlag && impHegemonyPanel == null)
		{
			impHegemonyPanel = (GameObject)Instantiate(prefab);
			Global.UIOpenSound();
			impHegemonyPanel.transform.parent = BGController.transform;
			impHegemonyPanel.transform.localScale = Vector3.one;
			impHegemonyPanel.transform.localPosition = new Vector3(0f, -35f, 0f);
			JiaZai.SetActive(false);
			_GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITIMPERIALHEGEMONYPANEL;
			ImperialHegemony imperialHegemony = impHegemonyPanel.GetComponent<ImperialHegemony>();
			imperialHegemony.RequestUIRefresh();
			imperialHegemony.mFromID = (int)param;
			// This assigns rather than appends, so a param of 3 leaves quitMsgParam exactly "3"
			// and replaces any suffix loadPlayerProperty added.
			_GamePanelOut.quitMsgParam = ((int)param).ToString();
		}
	}
}
