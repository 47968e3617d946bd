/// <summary>
/// What a download is for. A picture is requested with one of the *_Icon values (the UIMsgType
/// *_ICONLOAD code of the panel that shows it) and comes back as an InterSource.NetData with the
/// same value. The last group are uiToui codes for screens opened from server events.
/// </summary>
public enum UpdateMsgType
{
	M_SmelterPanel_RoleIcon = 0x0120,		// INTENSIFY_ICONLOAD
	M_Attribute_Icon = 0x0302,				// ROLEPANEL_ICONLOAD
	M_Equip_Icon = 0x0402,					// EQUIPPANEL_ICONLOAD
	M_ChangeItemTips_Icon = 0x0408,			// SHOWCHANGITEM
	M_ActivateTips = 0x0409,				// ACTIVATESKILL
	M_Smelter_Icon = 0x0411,				// AllSTONE_ICON
	M_Smelter_RoleIcon = 0x0412,			// AllITEM_ICON
	M_Bonus_Icon = 0x0415,					// BONUS_ICONLOAD
	M_SevenDayPanel = 0x0416,				// SEVENDAY_ICONLOAD
	M_ShouChong = 0x0418,					// SHOUCHONG_ICONLOAD
	M_ChaoZhiPanel = 0x0419,				// CHAOZHI_ICONLOAD
	M_SevenDayCz_Icon = 0x0420,				// CHONGZHI_ICONLOAD
	M_EveryDay_Icon = 0x0421,				// SIGNIN_ICONLOAD
	M_JingYangInstancePanel = 0x0422,		// JYGIFT_ICONLOAD
	M_MylspPanel = 0x0423,					// SIHUO_ICONLOAD
	M_Award_Icon = 0x0424,					// BONUSITEM_ICONLOAD
	M_SkillPanel = 0x0502,					// SKILLPANEL_ICONLOAD
	M_MallPanel_RoleIcon = 0x0b02,			// NPCSHOP_ICONLOAD
	M_ChatPanel = 0x0c05,					// chat panel role icons
	M_ChatMessage_Icon = 0x0c06,			// chat line role icons
	M_Rotary_Icon = 0x0d02,					// RIGHTROTARY_ICONLOAD
	M_SpiritPanel_Icon = 0x0e02,			// SPIRITPANEL_ICONLOAD
	M_TransactionPanel_RoleIcon = 0x0f01,	// PLAYER_TRANSACTION
	M_OtherPlayerx_RoleIcon = 0x0f02,		// PLAYER_PROPERTY
	M_QHLBPanel_RoleIcon = 0x1036,			// ACTIVITY_ICONLOAD
	M_NpcDialog_NODIALOG_Icon = 0x1203,		// NEWDIALOG_ICONLOAD
	M_Zsze_Icon = 0x1907,					// dialog reward picture
	M_TaskReward_Icon = 0x1909,				// REWARD_ICONLOAD
	M_MEDAL_Icon = 0x1b02,					// MEDALPANEL_ICONLOAD
	M_WingPanel_Icon = 0x2103,				// WINGPANEL_ICONLOAD
	M_EverydayVipPanel = 0x3512,			// EVERYDAY_ICONLOAD
	M_ITEM_Icon = 0x3700,					// ITEMTIPPANEL_ICONLOAD
	M_RechargeActivity_Icon = 0x3A02,		// RECHARGEACTIVITY_ICONLOAD
	M_Zhuansheng_Icon = 0x3e00,				// ZHUANSHENG_ICONLOAD
	M_PortableShop_SellIcon = 0x3f02,		// PORTABLESHOP_SELL_ICONLOAD
	M_PortableShop_BuyIcon = 0x3f03,		// PORTABLESHOP_BUY_ICONLOAD
	M_EightDiagrams_Icon = 0x4102,			// EIGHTDIAGRAMS_ICONLOAD
	M_EightDiagrams_GiftShow = 0x4105,		// EIGHTDIAGRAMS_PRELOAD_ICONLOAD
	M_ImpHegemony_PicShow = 0x4202,			// IMPERIALHEGEMONY_ICONLOAD
	M_NewFunction_Icon = 0x4401,			// FUNPRETIP_ICONLOAD

	M_LEVELLIBAO = 0x1012,					// SHOWZJJNPANEL, the level reward panel
	M_HDTSPANEL = 0x1313,					// ADDHDTSTIPS
	M_EveryDay = 0x3504,					// SHOW_EVERY_DAY_PANEL
	M_ChinaLimitPlayer = 0x3701,			// SHOWFCM
	M_SevenDayCzPanel = 0x3d00,				// SHOW_CZJL
}
