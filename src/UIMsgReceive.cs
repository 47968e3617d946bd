using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public partial class UIMsgReceive : MonoBehaviour
{
    /// <summary>
    /// 角色信息面板编号
    /// </summary>
    public const int ROLE = 1;
    /// <summary>
    /// 好友面板编号
    /// </summary>
    public const int FRIEND = 2;
    /// <summary>
    /// 组队编号
    /// </summary>
    public const int TEAM = 3;
    /// <summary>
    /// 装备编号
    /// </summary>
    public const int EQUIP = 4;
    /// <summary>
    /// 技能编号
    /// </summary>
    public const int SKILL = 5;
    /// <summary>
    /// 强化编号
    /// </summary>
    public const int INTENSIFY = 6;
    /// <summary>
    /// 翅膀分类编号
    /// </summary>
    public const int SPIRIT = 7;
    /// <summary>
    /// 排行亲民
    /// </summary>
    public const int RANKING = 8;
    /// <summary>
    /// 商城编号
    /// </summary>
    public const int MALL = 9;
    /// <summary>
    /// 军团编号
    /// </summary>
    public const int GUILD = 10;
    /// <summary>
    /// 设置层编号
    /// </summary>
    public const int SET = 11;
    /// <summary>
    /// 聊天层
    /// </summary>
    public const int CHAT = 12;
    /// <summary>
    /// 充值面板
    /// </summary>
    public const int CHONGZHI = 13;
    /// <summary>
    /// 趣味排行层
    /// </summary>
    public const int FUN = 14;
    /// <summary>
    /// 奖励箱层
    /// </summary>
    public const int BONUSDEPOT = 15;
    /// <summary>
    /// 拆分继续/取消层
    /// </summary>
    public const int TOAST = 16;
    /// <summary>
    /// 奖励物品层
    /// </summary>
    public const int BONUSITEM = 17;
    /// <summary>
    /// 福利层
    /// </summary>
    public const int FULI = 18;
    /// <summary>
    /// 强化礼包层
    /// </summary>
    public const int QHLB = 19;
    /// <summary>
    /// 跨服云拉层
    /// </summary>
    public const int KFYL = 20;
    /// <summary>
    /// 战斗即抢奖层
    /// </summary>
    public const int ZJJN = 21;
    /// <summary>
    /// 全服福利层
    /// </summary>
    public const int QWFW = 22;
	/// <summary>
	/// 转职活动层
	/// </summary>
	public const int ZGBQ =23;
	/// <summary>
	/// 转职好运层
	/// </summary>
	public const int ZZHY =24;
    /// <summary>
    /// 热处环动作显示层
    /// </summary>
	public const int RCHD =25;
    /// <summary>
    /// 活动提示层
    /// </summary>
	public const int ACTIPS =26;
    /// <summary>
    /// 活动奖励提示层
    /// </summary>
	public const int AVATIPS =27;
    /// <summary>
    /// 趣味商店提示层
    /// </summary>
	public const int CITIPS =28;
    /// <summary>
    /// 装备提示层
    /// </summary>
	public const int EQTIPS =29;
    /// <summary>
    /// 任务提示层
    /// </summary>
	public const int TSTIPS =30;

    public const int LOGINPANEL = 31;
    public const int SELECTCHAR = 32;
    public const int CREATECHAR = 33;
    public const int GAMEINST = 34;
    public const int REGISTER = 35;
    public const int SELECTSERV = 36;
    public const int LOADING = 37;

    /// <summary>
    /// 获取活动奖励层
    /// </summary>
    public const int BONUS = 38;
    /// <summary>
    /// 托管界面层
    /// </summary>
    public const int SPRITETOWER = 39;
    /// <summary>
    /// 指引层
    /// </summary>
    public const int NPCMAPPANEL = 40;
    /// <summary>
    /// 挂机面板
    /// </summary>
    public const int HOOKPANEL = 41;
    /// <summary>
    /// 领取是礼包层
    /// </summary>
    public const int GIFTPANEL = 42;
    /// <summary>
    /// 新手引导层
    /// </summary>
    public const int TASKPANEL = 43;
    /// <summary>
    /// NPC对话层
    /// </summary>
    public const int DIALOGPANEL = 44;
    /// <summary>
    /// 邮件层
    /// </summary>
    public const int EMAIL = 45;
    /// <summary>
    /// 仓库面板
    /// </summary>
    public const int DEPOT = 46;
    /// <summary>
    /// VIP面板
    /// </summary>
    public const int VIP = 47;
    /// <summary>
    /// 断网提示层
    /// </summary>
    public const int NONETWORKTIPS = 48;
    /// <summary>
    /// 重新连接提示层
    /// </summary>
    public const int CONNECTAGAINTIPS = 49;
    /// <summary>
    /// 新手规则提示层
    /// </summary>
    public const int NEWPLAYERTIPS = 50;
    /// <summary>
    /// 经验礼包面板层
    /// </summary>
    public const int JYGIFT = 51;
    /// <summary>
    /// 斯活面板
    /// </summary>
    public const int SIHUO = 52;
    /// <summary>
    /// 热处环界面3D显示层
    /// </summary>
    public const int RCHDTIPS = 53;
    /// <summary>
    /// 屏蔽背景层
    /// </summary>
    public const int BGPANEL = 54;
    /// <summary>
    /// 净度基本信息层
    /// </summary>
    public const int SMELTERTIPS = 55;
    /// <summary>
    /// 挑战BOSS获取层
    /// </summary>
    public const int GETSPIRITTIPS = 56;
    /// <summary>
    /// 精灵常用层
    /// </summary>
    public const int SPIRITTIPS = 57;
    /// <summary>
    /// 复活弹出层
    /// </summary>
    public const int REVIVAL = 58;
    /// <summary>
    /// 飞升层
    /// </summary>
    public const int WING = 59;
    /// <summary>
    /// 活跃层
    /// </summary>
    public const int LIVENESS = 60;
    /// <summary>
    /// 七日活动
    /// </summary>
    public const int SEVENDAY = 61;
    /// <summary>
    /// 每日签到
    /// </summary>
    public const int EVERYDAY = 62;
    /// <summary>
    /// 活动提示消息
    /// </summary>
    public const int HDTSMSG = 63;
    /// <summary>
    /// 交易层
    /// </summary>
    public const int TRANSACTION = 64;
    /// <summary>
    /// 二次基座传送
    /// </summary>
    public const int TRANSFER = 65;
    /// <summary>
    /// 出售界面
    /// </summary>
    public const int SELL = 66;
    /// <summary>
    /// 活动面板
    /// </summary>
    public const int ACTIVITY = 67;
    /// <summary>
    /// 玩家属性面板
    /// </summary>
    public const int PLATERPROPERTY = 68;
    /// <summary>
    /// 特色玩法面板
    /// </summary>
    public const int TESEWANFA = 69;
    /// <summary>
    /// 神器副本面板
    /// </summary>
    public const int SHENQI = 70;
    /// <summary>
    /// 首充面板
    /// </summary>
    public const int SHOUCHONG = 71;
    /// <summary>
    /// 超值面板
    /// </summary>
    public const int CHAOZHI = 72;
    /// <summary>
    /// 开服活动
    /// </summary>
    public const int KAIFU = 73;
    /// <summary>
    /// SVIP面板
    /// </summary>
    public const int SVIP = 74;
    /// <summary>
    /// VIP足迹提示面板
    /// </summary>
    public const int VIPALERT = 75;
    /// <summary>
    /// 基金面板
    /// </summary>
    public const int JIJIN = 76;
    /// <summary>
    /// 单笔充值活动
    /// </summary>
    public const int RECHARGEACTIVITY = 77;
    /// <summary>
    /// 多点登陆面板
    /// </summary>
    public const int OFFLINE = 78;
    /// <summary>
    /// 坐骑面板
    /// </summary>
    public const int MOUNT = 79;
    /// <summary>
    /// 充值有礼面板
    /// </summary>
    public const int CZJL = 80;
    /// <summary>
    /// 转生势者
    /// </summary>
    public const int ZHUANSHENGSHIZHE = 81;
    /// <summary>
    /// 转生成功提示
    /// </summary>
    public const int ZHUANSHENSUCESS = 82;
    /// <summary>
    /// 随身商店
    /// </summary>
    public const int PORTABLESHOP = 83;
    /// <summary>
    /// 八卦炉、炼金术
    /// </summary>
    public const int EIGHTDIAGRAMS = 84;
    /// <summary>
    /// 第三方登陆面板
    /// </summary>
    public const int AIFENGLOGIN = 85;
    /// <summary>
    /// 帝国霸主面板
    /// </summary>
    public const int IMPERIALHEGEMONY = 86;
    /// <summary>
    /// 勋章
    /// </summary>
    public const int MEDAL = 87;
	/// <summary>
	/// 挑战BOSS
	/// </summary>
	public const int BOSSITEM = 88;
	/// <summary>
	/// 第三方用户中心面板
	/// </summary>
	public const int AFCENTER = 89;
	/// <summary>
	/// 军团failWindow层
	/// </summary>
	public const int GUILDTIPS=90;

    /// <summary>
    /// 默认深度
    /// </summary>
    private const int DefaultRQ = 3000;

    public BGController _BGController;
    public LoginController _LoginController;
    public GamePanelController _GamePanelController;
    public LevelUpHDTSSound _LevelUpHDTSSound;
    public XmlDataParse _xmlDataParse;

    //技能类
    public Skill SkillPanelObj;
    public Spirit spiritPanelObj;
    public Equip EquipPanelObj;
    public Equip localDepot;
    public Equip mBonusDepot;
    public Equip mSellPanel;
    public EveryDay mSignIn;
    public Attribute _Attribute;
    public Medal mMedal;
    public OtherPlayerStatus OplayerS;           //点击其他玩家显示界面
    public OtherPlayerProperty PlayerProperty;   //玩家属性界面
    public RotaryContrillers Rotary;             //自动寻路摇表
    public UIJoystick Joystick;                  //虚拟摇杆
    public ChatMessage _ChatMessage;

    /// <summary>
    /// 活动提示随机种子
    /// </summary>
    public int HDTSSeed = -1;

    /// <summary>
    /// 被PK 时候是否需要弹出提示语（如果接收为false 时候）
    /// </summary>
    public bool RecPKHDTS = true;
    /// <summary>
    /// 是否自动完成军团悬赏任务
    /// </summary>
    public bool AutoHGHYTask = false;

    /// <summary>
    /// 活动控制器
    /// </summary>
    public ActivityController _activityController;
    /// <summary>
    /// 场景图片
    /// </summary>
    public DisplayGround _DisplayGround;
    /// <summary>
    /// 中间锚
    /// </summary>
    public UIAnchor CenterAnchor;
    /// <summary>
    /// 左边锚
    /// </summary>
    public UIAnchor leftAnchor;
    /// <summary>
    /// 右边锚
    /// </summary>
    public UIAnchor rightAnchor;
    /// <summary>
    /// 顶部锚
    /// </summary>
    public UIAnchor TopAnchor;
    /// <summary>
    /// 底部锚
    /// </summary>
    public UIAnchor DownAnchor;

    /// <summary>
    /// 快捷工具栏
    /// </summary>
    public ShortcutBarController mShortcutBar;
    /// <summary>
    /// 小地图
    /// </summary>
    public LittleMap littleMap;

    /// <summary>
    /// 摄像机滤镜
    /// </summary>
    public CameraEffect GameCameraEffect;

    public DialogController _dialogController;
    /// <summary>
    /// 专门用于精灵的NPC对话框
    /// </summary>
    public NewDialogControllerSpecial _dialogControllerSpecial;

    public LoadingPanel loadController;  //界面的加载进度条

    public AudioClip _button;
    public AudioClip _interface;

    public AudioClip mTabClickSound;

    public Recieve m_Recieve;

    public GameObject mTaskTips;

    public GameObject LeftTaskPanel;

    public Wing WingPanelObj; //翼翅面板

    public Transaction TransactionObj;
    public DengLuSound _DengLuSound;

    public SceneSound _sceneSound;

    public TenLoopSound _tenLoopSound;

    public SmelterTipsSound _smelterTipsSound;
    public UseItemSound _UseItemSound;

    private Transform mSettingTran;                     
    /// <summary>
    /// 中国限制提示信息文本   
    /// </summary>
    public UILabel mChinaLimitTipsLab;

    public KaifuActivityPanel kaifuController;
    public RechargeActivity rechargeActivity;
    public Offline offline;
    public coordinate mCoordinate;
    public Mount mount;
    public PortableShop mPortableShop;
    /// <summary>
    /// 非游戏内面板
    /// </summary>
    public GamePanelOut _GamePanelOut;
    /// <summary>
    /// 弹出界面父亲节点
    /// </summary>
    public GameObject mPopupParent;
	/// <summary>
	/// 军团申请成功
	/// </summary>
	public ConfirmWindow confirmWindow;

    public NewFunctionTipsSpecial mNewFunctionTipsSpecial;

    private List<GameObject> mTSTIPSList = new List<GameObject>();
    private List<Vector3> mTSTIPSPositionList = new List<Vector3>();
    /// <summary>
    /// 各個功能開啟完成tips個數
    /// </summary>
    public List<int> TipsNum = new List<int>();
    /// <summary>
    /// 界面开关状态量
    /// </summary>
    public static int UIPanelState;
    /// <summary>
    /// 次级窗口开启
    /// </summary>
    public bool SecPanel = true;
    /// <summary>
    /// 界面tips开关状态量
    /// </summary>
    public int TipsPanelState;
    /// <summary>
    /// 斯活层
    /// </summary>
    private GameObject SIHUOPanel;
    /// <summary>
    /// 经验礼包
    /// </summary>
    private GameObject JYPanel;
    /// <summary>
    /// 趣味层
    /// </summary>
    private GameObject FUNPanel;
    /// <summary>
    /// 奖励箱层
    /// </summary>
    private GameObject BMPPanel;
    /// <summary>
    /// VIP层
    /// </summary>
    private GameObject VIPPanel;
    /// <summary>
    /// 复活层
    /// </summary>
    private GameObject RevivalPanel;
    /// <summary>
    /// 仓库层
    /// </summary>
    private GameObject DepotPanel;
    /// <summary>
    /// 角色信息面板
    /// </summary>
    public GameObject attributePanel;
    /// <summary>
    /// 勋章面板
    /// </summary>
    public GameObject medalPanel;
    /// <summary>
    /// 装备/强化/继承面板
    /// </summary>
    public GameObject equipPanel;
    /// <summary>
    /// 技能面板
    /// </summary>
    public GameObject skillPanel;
    /// <summary>
    /// 物品自动拆分提示面板
    /// </summary>
    private GameObject toastPanel;
    /// <summary>
    /// 兽宠/收集/羽翼面板
    /// </summary>
    public GameObject spiritPanel;
    /// <summary>
    /// 熔炼精灵灵兽槽层
    /// </summary>
    private GameObject sclbPanel;
    /// <summary>
    /// 跨服云拉后台界面
    /// </summary>
    private GameObject kfylPanel;
    /// <summary>
    /// 战斗即抢奖后台界面
    /// </summary>
    private GameObject zjjnPanel;
    /// <summary>
    /// 全服福利后台层
    /// </summary>
    private GameObject qwfwPanel;
    /// <summary>
    /// 转职活动后台界面
    /// </summary>
    private GameObject zgbqPanel;
    /// <summary>
    /// 转职好运后台界面
    /// </summary>
    private GameObject zzhyPanel;
    /// <summary>
    /// 强化礼包后台界面
    /// </summary>
    private GameObject qhlbPanel;
    /// <summary>
    /// 排行榜面板
    /// </summary>
    public GameObject rankingPanel;
    /// <summary>
    /// 好友面板
    /// </summary>
    public GameObject friendsPanel;
    /// <summary>
    /// 军团面板
    /// </summary>
    public GameObject guildPanel;
    /// <summary>
    /// 组队面板
    /// </summary>
    public GameObject teamPanel;
    public GameObject teaminvitePanel;
    public GameObject teamreqPanel;
    /// <summary>
    /// 副本计时
    /// </summary>
    public GameObject fbcounttimePanel;
    /// <summary>
    /// PK计时
    /// </summary>
    public GameObject pkcounttimePanel;
    /// <summary>
    /// 钻石赚提示层
    /// </summary>
    public GameObject zyzPanel;
    /// <summary>
    /// 领取活动奖励面板
    /// </summary>
    private GameObject bonusPanel;

    /// <summary>
    /// 奖励箱面板
    /// </summary>
    private GameObject bonusdepotPanel;
    private GameObject BonusItemPanel;
    /// <summary>
    /// 设置面板
    /// </summary>
    public GameObject settingPanel;
    public GameObject uiSettingPanel;
    public GameObject musicSettingPanel;
    public GameObject effectSettingPanel;
    /// <summary>
    /// 商城面板
    /// </summary>
    public GameObject mallPanel;
    /// <summary>
    /// 活动奖励提示面板
    /// </summary>
    private GameObject activityTipsPanel;
    /// <summary>
    /// 下载资源详细信息面板
    /// </summary>
    private GameObject activateTipsPanel;
    /// <summary>
    /// 物品选择面板
    /// </summary>
    private GameObject changItemTipsPanel;
    /// <summary>
    /// 装备物品信息面板
    /// </summary>
    private GameObject equipTipsPanel;
    /// <summary>
    /// 主线任务面板
    /// </summary>
    private GameObject taskTipsPanel;
    /// <summary>
    /// 选择角色面板
    /// </summary>
    private GameObject selectCharacterPanel;
    /// <summary>
    ///  创建角色面板
    /// </summary>
    private GameObject createCharacterPanel;
    /// <summary>
    /// 更新公告面板
    /// </summary>
    private GameObject noticePanel;
    /// <summary>
    /// 用户注册面板
    /// </summary>
    private GameObject registerPanel;
    /// <summary>
    /// 选择服务器面板
    /// </summary>
    private GameObject selectServerPanel;
    /// <summary>
    /// 精灵托管
    /// </summary>
    private GameObject spriteTowerPanel;
    /// <summary>
    /// 指引层
    /// </summary>
    public GameObject npcMapPanel;
    /// <summary>
    /// 挂机界面层
    /// </summary>
    public GameObject hookPanel;
    /// <summary>
    /// 领取是礼包界面
    /// </summary>
    private GameObject giftPanel;
    /// <summary>
    /// 新手引导面板
    /// </summary>
    private GameObject taskPanel;
    /// <summary>
    /// 装备净度
    /// </summary>
    public GameObject smelterPanel;
    /// <summary>
    /// 登陆面板
    /// </summary>
    public GameObject loginPanel;
    /// <summary>
    /// 背景面板
    /// </summary>
    public GameObject loadingBgPanel;
    /// <summary>
    /// 加载面板
    /// </summary>
    public GameObject loadingPanel;
    /// <summary>
    /// 聊天层
    /// </summary>
    public GameObject chatPanel;
    /// <summary>
    /// 热处环3D动态层
    /// </summary>
    public GameObject RCHDtips;
    /// <summary>
    ///断网提示层 
    /// </summary>
    public GameObject noNetworkTipsPanel;
    /// <summary>
    /// 重试链接提示层
    /// </summary>
    public GameObject connectAgainTipsPanel;
    /// <summary>
    /// 游戏内界面层
    /// </summary>
    public GameObject GameInstPanel;
    /// <summary>
    /// 新手规制层
    /// </summary>
    public GameObject newPlayerTipsPanel;
    /// <summary>
    /// 背景面板
    /// </summary>
    public GameObject bgPanel;
    /// <summary>
    /// 净度信息面板
    /// </summary>
    public GameObject smelterTipsPanel;

	public GameObject guildTipsPanel;
    /// <summary>
    /// 获取精灵面板
    /// </summary>
    public GameObject getSpiritTipsPanel;
    /// <summary>
    /// 精灵基本信息面板
    /// </summary>
    public GameObject spiritTipsPanel;

    /// <summary>
    /// 交易面板
    /// </summary>
    public GameObject TransactionPanel;
    /// <summary>
    /// 热处环界面面板
    /// </summary>
    public GameObject rchdPanel;
    /// <summary>
    /// 飞升图鉴面板（翼翅）
    /// </summary>
    public GameObject wingPanel;
    /// <summary>
    /// 活跃面板
    /// </summary>
    public GameObject livenessPanel;

    /// <summary>
    /// 每日7天击杀boss得称号奖励
    /// </summary>
    public GameObject sevendayPanel;

    public GameObject everydayPanel;

    /// <summary>
    /// 福利层
    /// </summary>
    public GameObject fuliPanel;

    /// <summary>
    /// 神器副本面板
    /// </summary>
    public GameObject shenqiPanel;

    /// <summary>
    /// 首充福利面板
    /// </summary>
    public GameObject shouchongPanel;
    /// <summary>
    /// SVIP面板
    /// </summary>

    public GameObject svipPanel;
    /// <summary>
    /// 超值面板
    /// </summary>
    public GameObject chaozhiPanel;
    /// <summary>
    /// 二次传送层
    /// </summary>
    public GameObject transferPanel;

    /// <summary>
    /// 出售界面
    /// </summary>
    public GameObject SellPanel;

    /// <summary>
    /// 活动界面
    /// </summary>
    public GameObject ActivityPanel;

    /// <summary>
    /// 玩家属性界面
    /// </summary>
    public GameObject PlayerPropertyPanel;

    /// <summary>
    /// 特色玩法界面
    /// </summary>
    public GameObject tesewanfaPanel;

    /// <summary>
    /// 开服活动界面
    /// </summary>
    public GameObject kaifuPanel;

    /// <summary>
    /// VIP足迹提示界面
    /// </summary>
    public GameObject vipalertPanel;

    /// <summary>
    /// 活动提示界面
    /// </summary>
    public GameObject hdtsPanel;

    /// <summary>
    /// 基金活动界面
    /// </summary>
    public GameObject jijinPanel;

    /// <summary>
    /// 邮件界面
    /// </summary>
    public GameObject emailPanel;

    /// <summary>
    /// 单笔充值活动
    /// </summary>
    public GameObject rechargeActivityPanel;
    /// <summary>
    /// 多点登陆面板
    /// </summary>
    public GameObject offLinePanel;
    /// <summary>
    /// 坐骑系统面板
    /// </summary>
    public GameObject MountPanel;
    /// <summary>
    /// 充值有礼面板
    /// </summary>
    public GameObject CzJlPanel;
    /// <summary>
    /// 转生势者面板
    /// </summary>
    public GameObject ZhuanshengPanel;
    /// <summary>
    /// 转生成功提示
    /// </summary>
    public GameObject ZhuanshengSuccessTip;
    /// <summary>
    /// 随身商店
    /// </summary>
    public GameObject PortableShop;
    /// <summary>
    /// 八卦炉、炼金术面板
    /// </summary>
    public GameObject eightDiagramsPanel;
    /// <summary>
    /// 第三方登陆面板
    /// </summary>
    public GameObject aifengloginPanel;
    /// <summary>
    /// 帝国霸主
    /// </summary>
    public GameObject impHegemonyPanel;
	/// <summary>
	/// 挑战BOSS面板
	/// </summary>
	public GameObject BOSSPanel;
	/// <summary>
	/// 第三方用户中心面板
	/// </summary>
	public GameObject BrivaniaCenterPanel;





    //斯活层开关量
    private bool sihuoFlag;
    //经验礼包
    private bool jyopenFlag;
    //私聊层开关量
    private static bool isChatPersonal;
    //装备物品信息显示层
    private static bool isShowEquip;
    //趣味层开关量
    private bool funopenFlag;
    //奖励箱层开关量
    private bool bmpopenFlag;
    //VIP层开关量
    private bool vipopenFlag;
    //仓库开关量
    private bool DepotopenFlag;

    //强化礼包
    private bool QHLBopenFlag;
    //跨服云拉
    private bool KFYLopenFlag;
    //战斗即抢奖
    private bool ZJJNopenFlag;
    //全服福利
    private bool QWFWopenFlag;
	//转职活动
	private bool ZGBQopenFlag;
	//转职热处环
	private bool ZZHYopenFlag;
	//热处环
	private bool RCHDopenFlag;
	//角色信息开关量
	private bool AttributeopenFlag;
    /// <summary>
    /// 勋章开关量
    /// </summary>
    private bool MedalopenFlag;
    //装备/强化/继承开关量
    private bool EquipopenFlag;
    //副本计时开关量
    public bool fbcountopenFlag;
    //PK计时开关量
    public bool pkcountopenFlag;
    //钻石赚开关量
    public bool zyzopenFlag;
    //领取活动奖励开关量
    private bool bonusopenFlag;
    //奖励箱开关量
    private bool bonusdepotopenFlag;
    //确认领取开关量
    private bool bonusitemopenFlag;
    //好友开关量
    private bool FriendsopenFlag;
    //军团开关量
    private bool GuildopenFlag;
    //排行开关量
    private bool RankopenFlag;
    //设置开关量
    private bool SetopenFlag;
    //技能开关量
    private bool SkillopenFlag;
    //兽宠/收集/羽翼开关量
    private bool SpiritopenFlag;
    //组队系统开关量
    private bool TeamopenFlag;
    public bool TeamInviteopenFlag;
    public bool TeamReqopenFlag;
    //拆分继续/取消层
    private bool ToastopenFlag;
    //商城层
    private bool MallopenFlag;
    //装备净度开关量
    private bool SmelteropenFlag;
    //活动提示层
    private bool ActTipsopenFlag;
    //活动奖励提示层
    private bool AcvaTipsopenFlag;
    //选择物品层
    private bool ChangTipsopenFlag;
    //装备物品信息层
    private bool EquipTipsopenFlag;
    //主线任务提示层
    private bool TaskTipsopenFlag;
    //精灵托管
    private bool SpriteToweropenFlag;
	//指引层
	private bool NpcMapopenFlag;
	//挂机
	private bool HookopenFlag;
    //领取是礼包界面开关量
    private bool GiftopenFlag;
    //新手引导
    private bool TaskopenFlag;
    //热处环3D层
    private bool RCHDtipsFlag;
    //NPC对话开关量
    private bool DialogopenFlag;
    //聊天
    private bool ChatopneFlag;
    //活跃面板
    private bool LivenessFlag;
    //背景
    private bool mIsGameBack;
    /// <summary>
    /// Set elsewhere. FixedUpdate turns it into bgPanel.SetActive(true) once bgPanel is assigned.
    /// </summary>
    private bool mDelayToShowBg;
    /// <summary>
    /// While set, FixedUpdate holds back StartToGetTask until the chat item list is empty and no
    /// item change is pending.
    /// </summary>
    private bool mDelayDialog;
    //翼翅面板
    private bool mWingFlag;
    //7天称号领取
    private bool sevendayFlag;
    //每日签到
    private bool everydayFlag;
    //神器副本
    private bool shenqiFlag;
    //首充福利
    private bool shouchongFlag;
    //SVIP开关量
    private bool svipFlag;
    //超值面板
    private bool chaozhiFlag;
    //福利
    public bool fuliFlag;
    //交易
    private bool TransactionFlag;
    //二次传送开关量
    private bool transferFlag;
    //出售
    private bool SellFlag;
    //活动
    private bool ActivityFlag;
    //玩家属性
    private bool PlayerPropertyFlag;
    //特色玩法
    private bool TesewanfaPanelopenFlag;
    //开服活动
    private bool KaifuPanelFlag;
    //VIP足迹
    private bool VipAlertFlag;
    //活动提示
    private bool HdtsFlag;
    //基金面板
    private bool JiJinFlag;
    //邮件面板
    private bool EmailFlag;
    //单笔充值层
    private bool rechargeActivityFlag;
    //多点登陆面板
    private bool offLineFlag;
    //装备净度信息层
    private bool SmelterTipsFlag;
	//军团TIPS
	public bool GuildTipsFlag;
    //坐骑面板
    private bool MountFlag;
    //充值有礼
    private bool CzJlFlag;
    //转生势者
    private bool ZhuanShengShiZheFlag;
    //转生成功提示
    private bool ZhuanShengSuccessFlag;
    //随身商店
    private bool PortableShopFlag;
    //八卦炉、炼金术面板
    private bool eightDiagramsOpenFlag;
    //帝国霸主
    private bool impHegemonyOpenFlag;
	//桑顿BOSS
	private bool	bossOpenFlag;



    //资源加载部分
    public ToolsPlantLoader mPlantLoad;

    public GameObject JiaZai;

    public GameObject Round;

    public GameObject FCM;

    public GameObject BGController;

    public GameObject Windows;

    public GrayscaleEffect _GameCameraEffect;

    public Camera _Camera;
    public UICamera _UICamera;

    public GameObject DieExp;

    bool IsDie = false;

    public Transform Login;

    public Transform LeftPanel;

    public Transform Windows_BG;

    public ItemTipPanel itemTipPanel;

    public GameObject Res_PowerAnimation;

    public UIAtlas Res_ItemEffect;

    public UIAtlas SelectedEffect;

    public VMHotkey mHotKey;

    //协议处理函数
    public GameMsgReceive _gameMsgReceive;

    /// <summary>
    /// Awake assigns this, so the most recently awoken instance wins. Nothing reading it during its
    /// own Awake can rely on it being set yet.
    /// </summary>
    public static UIMsgReceive instance               //得到此对象实例
    {
        get;
        private set;
    }
    PowerAnimation PowerAnimationObj = null;

    Queue queue = new Queue();

    private int UIDepth_Z = -50;

    /// <summary>
    /// 默认返回的状态
    /// </summary>
    private int mBackState = 0;

    /// <summary>
    /// 默认登录窗口状态
    /// </summary>
    private int mLoginUIState = 0;

    /// <summary>
    /// Counts continuous real seconds toward the 15 second no-network popup.
    /// </summary>
    private float mConnectAgainTime = 0f;

    /// <summary>
    /// 左侧的时间
    /// </summary>
    private float InterToUi_time = 0f;

    /// <summary>
    /// 右侧的时间
    /// </summary>
    private float InterToUi_time2 = 0f;

    /// <summary>
    /// Accumulates real time for the loading spinner step.
    /// </summary>
    float LoadingTime = 0f;

    public float LoginLoadingTime = 2f;//登陆界面转界面的加载时间

    public float SelectedEffectTime = 0.2f;

    /// <summary>
    /// 打开背景的状态量
    /// </summary>
    public int mBgState = 0;

    public int OffLineBackState = -1;

    int VIPDRAWSTATUS = 0;

    int FightStateInGuild;//开关军团战界面状态值

    bool HotKeyStateInGuild = false;//热键开关军团战界面开关量

    public static int VIPTIME = 0;
    public static int VIPTIMELIMIT = 0;

    /// <summary>
    /// These bounds are static, so a change made in Awake survives scene reloads and carries over
    /// to later instances.
    /// </summary>
    public static float mUICameraMaxSize = 1.3f;

    public static float mUICameraMinSize = 0.8f;

    long Timenow;

    public static long LoginTime = 0;


    public static float Liveaddpoint = 0;


    private event ClearDataEventHandler _ClearData;

    /// <summary>
    /// The setter swaps the whole dictionary, so references taken earlier keep pointing at the old
    /// one.
    /// </summary>
    private Dictionary<int, int> _disposeFlag = new Dictionary<int, int>();

    /// <summary>
    /// 各个面板的开关状态
    /// </summary>
    public Dictionary<int, int> mDisposeFlag
    {
        get { return this._disposeFlag; }
        set { this._disposeFlag = value; }
    }

    private Dictionary<int, int> _activityNum = new Dictionary<int, int>();
    /// <summary>
    /// 各个活动的个数
    /// </summary>
    public Dictionary<int, int> mActivityNum
    {
        get { return this._activityNum; }
        set { this._activityNum = value; }
    }

    private bool AutoSignIn;//自动登录的开关量 

    private int ShowJiHuo;//1为已领取奖励

    private int TeseOrBoss = 0;//0为特色玩法1为新BOSS

    private int TesewanfaReady = 0;//0为加载资源1为已准备资源

    private int BossReady = 0;//0为加载资源1为已准备资源

    private ClearJob _clearJob;

    private AddJob _addJob;

    #region 声音部分
    public AudioSource mDengLuSound;
    public List<AudioSource> GameMusic;
    public List<AudioSource> IncidentalMusic = new List<AudioSource>();
    /// <summary>
    /// These fade flags are raised by other code. FixedUpdate moves the matching volume each fixed
    /// step and clears the flag when its bound is reached.
    /// </summary>
    public bool AudioListenerUp = false;
    public bool AudioListenerDown = false;
    public bool GameMusicUp = false;
    public bool GameMusicDown = false;
    public bool IncidentalMusicUp = false;
    public bool IncidentalMusicDown = false;
    public bool DengLuMusicUp = false;
    public bool DengLuMusicDown = false;

    private void Awake()
    {
        // Set before the shared fonts and atlases are loaded. Every other script's Start then runs
        // after this Awake and can use both the instance and the Global resources.
        instance = this;
        // Each font or atlas missing from Resources leaves its Global field null without any error
        // here.
        Global.mFont14 = Resources.Load("GameController/Font/A750-14", typeof(UIFont)) as UIFont;
        Global.RankFont = Resources.Load("GameController/Font/Rank/RankFont", typeof(UIFont)) as UIFont;
        Global.ShouChongFont = Resources.Load("GameController/Font/shouchong/ShouChongFont", typeof(UIFont)) as UIFont;
        Global.LiBaoMoney = Resources.Load("GameController/Font/libao/huodongNum", typeof(UIFont)) as UIFont;
        Global.QiangHuaFont = Resources.Load("GameController/Font/qianghua/Font_Attriblute", typeof(UIFont)) as UIFont;
        Global.UpGradeFont = Resources.Load("GameController/Font/UpGrade/mUpGradeFont", typeof(UIFont)) as UIFont;
        Global.ItemAtlas = Resources.Load("PublicAltas/ItemAtlas", typeof(UIAtlas)) as UIAtlas;

        Global.mUIReceive = this.gameObject;
        // This is the AudioSource on this same GameObject, or null if it has none.
        Global.UIOpen = this.gameObject.GetComponent<AudioSource>();

        //设置手机不休眠
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //初始化ImageCamera
		float aspectRatio = (float)Screen.height / (float)Screen.width;
		// It is height divided by width, so 768 x 1024 gives 0.75 and lands inside this band. On
		// such screens a saved UI size below 1 is forced to 0, which is out of range for the check
		// below and makes it store 1.2 instead. A missing key reads as 0 from PlayerPrefs, so a
		// first launch on these screens also ends up at 1.2.
		if (aspectRatio > 0.73f && aspectRatio < 0.78f && PlayerPrefs.GetFloat("UICameraSize") < 1)
        {
			PlayerPrefs.SetFloat("UICameraSize", 0f);
        }

        // Only the first launch writes the default group of 1. A value that is already saved is
        // never overwritten.
        if (!PlayerPrefs.HasKey("group"))
        {
            PlayerPrefs.SetInt("group", 1);
        }

        // An out-of-range saved UI size is only replaced inside the 0.73 to 0.78 ratio band. Other
        // screens keep whatever ChangeCameraParam already held, and nothing is written back, so
        // the same check fails again on the next launch.
        if (PlayerPrefs.GetFloat("UICameraSize") > mUICameraMaxSize || PlayerPrefs.GetFloat("UICameraSize") < mUICameraMinSize)
        {
			if (aspectRatio > 0.73f && aspectRatio < 0.78f )
            {
                mUICameraMaxSize = 1.3f;
                // These are statics, so the raised minimum of 1 stays in effect for the rest of
                // the process, not just for this object.
                mUICameraMinSize = 1f;
                DisplayMap.ChangeCameraParam = 1.2f;
                PlayerPrefs.SetFloat("UICameraSize", DisplayMap.ChangeCameraParam);
            }
        }
        else
        {
            // A saved size inside [mUICameraMinSize, mUICameraMaxSize] is trusted as is. With the
            // default bounds that is 0.8 to 1.3.
            DisplayMap.ChangeCameraParam = PlayerPrefs.GetFloat("UICameraSize");
        }
        // This is set on every launch, whichever branch ran above.
        DisplayMap.ChangeCameraSize = true;

        //初始化GameCamera
        if (PlayerPrefs.GetFloat("GameCameraSize") > 0.7f || PlayerPrefs.GetFloat("GameCameraSize") < 0.2f)
        {
            // The size works out to 280 / Screen.height. A height of 720 gives about 0.389 and
            // 1080 gives about 0.259. The float divisors keep the integer height from being
            // truncated.
            Camera.main.orthographicSize = 0.5f / (Screen.height / 7f / 80f);
            // Both clamps use the same 0.2 to 0.7 range as the validity check above, so the stored
            // value passes that check next launch. For example, a height of 2000 gives 0.14, which
            // is raised to 0.2.
            Camera.main.orthographicSize = Camera.main.orthographicSize > 0.7f ? 0.7f : Camera.main.orthographicSize;
            Camera.main.orthographicSize = Camera.main.orthographicSize < 0.2f ? 0.2f : Camera.main.orthographicSize;
            PlayerPrefs.SetFloat("GameCameraSize", Camera.main.orthographicSize);
        }
        else
        {
            Camera.main.orthographicSize = PlayerPrefs.GetFloat("GameCameraSize");
        }
        // DisplayMap reads the resolved sizes from here, so these assignments must come after both
        // camera branches.
        DisplayMap.GameCameraSize = Camera.main.orthographicSize;

        DisplayMap.UICameraSize = DisplayMap.ChangeCameraParam;

        //初始化老的加载模式
        AfAssetLoader assetLoader = GameObject.Find("AF_Recieve").GetComponent<AfAssetLoader>();
        // An object named AF_Recieve carrying an AfAssetLoader must exist when this Awake runs, or
        // the Find result throws on GetComponent.
        _clearJob = new ClearJob(assetLoader.ClearJob);
        _addJob = new AddJob(assetLoader.AddAssetJobs);

        // The JiaZai object starts hidden.
        JiaZai.SetActive(false);

        //声音数值初始化
        SoundInit();
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved settings nothing is muted.
    /// When the master switch is off, the GameMusic and IncidentalMusic lists are left untouched.
    /// </summary>
    public void SoundInit()
    {
        //全部静音开
        if (PlayerPrefs.GetInt("isAllMusicOff") == 1)
        {
            // The master switch works through AudioListener.volume, so it silences every source at
            // once without changing any per-source state.
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
            //游戏音乐开
            if (PlayerPrefs.GetInt("isGameMusicOn") == 1)
            {
                // A stored 1 under isGameMusicOn zeroes and disables every GameMusic source. The
                // GameMusicUp fade in FixedUpdate re-enables each source only once its volume
                // reaches 1.
                foreach (AudioSource source in GameMusic)
                {
                    source.volume = 0;
                    source.enabled = false;
                }
            }

            //游戏音效开
            if (PlayerPrefs.GetInt("isIncidentalMusicOn") == 1)
            {
                // A stored 1 under isIncidentalMusicOn does the same to every IncidentalMusic
                // source.
                foreach (AudioSource source in IncidentalMusic)
                {
                    source.volume = 0;
                    source.enabled = false;
                }
            }
        }
    }
    #endregion

    void Start()
    {
        //获取下载地址
        InterSource.StaticData.MAINURL = Global.serverRes;
        InterSource.StaticData.SavePath = Global.APP_Path;
        SkillParam.Init();

        //按钮声音
        Global.buttonsound = _button;

        //界面声音
        Global.interfacesound = _interface;

        // Global takes copies of these clips only in Start, so changing the fields later does not
        // reach Global.
        Global.mTabClickSound = this.mTabClickSound;
        this.itemTipPanel.InitItemTipPanel();
        SetDepth(this.Windows, 10, 0);
    }

    /// <summary>
    /// This needs MAINURL, which Start sets, so it must not be started before Start has run. On a
    /// failed request it only logs, and mMedal_WingConfirm stays false.
    /// </summary>
    private IEnumerator GetNetMedal_WingEnableLevel()
    {
        WWW www = new WWW(InterSource.StaticData.MAINURL + "data/xml/Medal_WingEnableLevel.xml");  

        yield return www;
        if (www.error != null)
        {
            //加载失败
            Debug.Log(www.error);
        }
        else
        {
            //加载成功
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // With no resolver, external DTDs and entities referenced by the downloaded file are
            // not fetched.
            xmlDoc.XmlResolver = null;
            //加载成之后读取到的xml为二进制，并且前面会有一点信息，这里手动去掉
            xmlDoc.LoadXml(System.Text.Encoding.UTF8.GetString(www.bytes, 0, www.bytes.Length).Replace("\uFEFF<?xml version=\"1.0\" encoding=\"UTF-8\"?>", string.Empty));
            // Only direct children of Root are read, and only an element named Wing is used. Its
            // first attribute, whatever its name, is taken as the level. A Wing element with no
            // attributes throws here.
            System.Xml.XmlNodeList nodeList = Global.SelectNodeFromXmlDocument(xmlDoc, "Root").ChildNodes;
            foreach (System.Xml.XmlNode tempNode in nodeList)
            {
                switch (tempNode.Name)
                {
                    case "Wing":
                        // int.TryParse writes 0 on failure, so an unparsable value replaces the
                        // default of 9 with 0.
                        int.TryParse(tempNode.Attributes[0].Value, out this.mWingEnableLevel);
                        break;
                }
            }
            // Set after any successful parse, even when no Wing node was found and the default
            // level is still in place.
            mMedal_WingConfirm = true;
        }    
    }

    /// <summary>
    /// True only after the XML was downloaded and parsed without a request error.
    /// </summary>
    private bool mMedal_WingConfirm = false;

	/// <summary>
	/// This default applies until GetNetMedal_WingEnableLevel has loaded a value.
	/// </summary>
	private int mWingEnableLevel = 9;
	private int mMedalEnableLevel = 80012;

    public string WhoKillMe = string.Empty;

    public int mServerNowTime;

    public int RCHDCount = 0;
    public int OldRCHDCount = 0;

    public Dictionary<string, string> BossState = new Dictionary<string, string>();

    public Dictionary<string, bool> CheckBossState = new Dictionary<string, bool>();

    List<string> AllRCHDTimes = new List<string>();

    Dictionary<int, string> stateUrlMap = new Dictionary<int, string>();

    private List<int> _ignoreList = new List<int>
    {
        0, GUILDTIPS
    };

    /// <summary>
    /// Each timer here adds Time.deltaTime / Time.timeScale per fixed step, so it counts real
    /// seconds. The volume fades add plain Time.deltaTime, so they run in game time, about one
    /// second for a full fade.
    /// </summary>
    void FixedUpdate()
    {
        //延迟打开对话框
        if (this.mDelayDialog)
        {
            // The delayed dialog is dropped once no task is in progress. While a task runs, it
            // waits until the chat item list is empty and no item change is pending. The flag is
            // cleared even when there is no target to start a task for.
            if (!DisplayMap.mIsDoingTask)
            {
                this.mDelayDialog = false;
            }
            else
            {
                if (this._ChatMessage.ItemList.Count == 0 && !ChatMessage.isChangItem)
                {
                    if (DisplayMap.mTarget != null)
                    {
                        this._xmlDataParse.StartToGetTask();
                    }
                    this.mDelayDialog = false;
                }
            }
        }

        // Any fixed step of at least 0.01 real seconds turns the spinner by -8 degrees about Z.
        // The leftover time is dropped rather than carried into the next step.
        LoadingTime += Time.deltaTime / Time.timeScale;
        if (LoadingTime >= 0.01f)
        {
            LoadingTime = 0;
            Round.transform.Rotate(new Vector3(0, 0, -8));
        }

        // The 15 seconds must be continuous. Any frame where the connection state is 0, the
        // reconnect panel is gone, or the no-network panel already exists resets the count.
        if (DisplayMap.mConnectState != 0 && connectAgainTipsPanel != null && noNetworkTipsPanel == null)
        {
			if (this.mConnectAgainTime < 15.0f)
            {
                this.mConnectAgainTime += Time.deltaTime / Time.timeScale;
            }
            else//开始弹窗提示无网络
            {
                // The counter restarts after showing the tips, so a further popup could come 15
                // seconds later, but only while noNetworkTipsPanel is still null.
                this.ShowNoNetworkTips();
                this.mConnectAgainTime = 0.0f;
            }
        }
        else
        {
            this.mConnectAgainTime = 0f;
        }

        // The request stays pending until bgPanel exists, then shows it once.
        if (mDelayToShowBg && bgPanel != null)
        {
            bgPanel.SetActive(true);
            mDelayToShowBg = false;
        }

        //变大
        if (AudioListenerUp)
        {
            // The listener fades move by the step time per fixed update and clamp to exactly 1 or
            // 0 on the step after passing the bound. That step also clears the flag.
            if (AudioListener.volume < 1)
            {
                AudioListener.volume += Time.deltaTime;
            }
            else
            {
                AudioListener.volume = 1;
                AudioListenerUp = false;
            }
        }
        //变小
        if (AudioListenerDown)
        {
            if (AudioListener.volume > 0)
            {
                AudioListener.volume -= Time.deltaTime;
            }
            else
            {
                AudioListener.volume = 0;
                AudioListenerDown = false;
            }
        }

        // The flag is cleared only in a pass where the last list entry is already at 1. Entries
        // that reached 1 earlier stay clamped and enabled. With an empty list the flag stays set.
        if (GameMusicUp)
        {
            for (int i = 0; i < GameMusic.Count; i++)
            {
                if (GameMusic[i].volume < 1)
                {
                    GameMusic[i].volume += Time.deltaTime;
                }
                else
                {
                    GameMusic[i].volume = 1;
                    GameMusic[i].enabled = true;
                    if (i == GameMusic.Count - 1)
                    {
                        GameMusicUp = false;
                        // The ten-loop sound is resumed only when the fade-in completes, and only
                        // if its source is enabled, has a clip and is not already playing.
                        AudioSource mTenLoopSoundSource = this._tenLoopSound.GetComponent<AudioSource>();
                        if (mTenLoopSoundSource.enabled && mTenLoopSoundSource.clip != null && !mTenLoopSoundSource.isPlaying)
                        {
                            mTenLoopSoundSource.Play();
                        }
                    }
                }
            }
        }
        // Sources are disabled only on the step after they reach 0, so they stay enabled and
        // audible throughout the fade-out.
        if (GameMusicDown)
        {
            for (int i = 0; i < GameMusic.Count; i++)
            {
                if (GameMusic[i].volume > 0)
                {
                    GameMusic[i].volume -= Time.deltaTime;
                }
                else
                {
                    GameMusic[i].volume = 0;
                    GameMusic[i].enabled = false;
                    if (i == GameMusic.Count - 1)
                    {
                        GameMusicDown = false;
                    }
                }
            }
        }

        // Same completion rule as GameMusicUp. Only the last entry reaching 1 clears the flag, and
        // an empty list leaves it set.
        if (IncidentalMusicUp)
        {
            for (int i = 0; i < IncidentalMusic.Count; i++)
            {
                if (IncidentalMusic[i].volume < 1)
                {
                    IncidentalMusic[i].volume += Time.deltaTime;
                }
                else
                {
                    IncidentalMusic[i].volume = 1;
                    IncidentalMusic[i].enabled = true;
                    if (i == IncidentalMusic.Count - 1)
                    {
                        IncidentalMusicUp = false;
                    }
                }
            }
        }
        if (IncidentalMusicDown)
        {
            for (int i = 0; i < IncidentalMusic.Count; i++)
            {
                if (IncidentalMusic[i].volume > 0)
                {
                    IncidentalMusic[i].volume -= Time.deltaTime;
                }
                else
                {
                    IncidentalMusic[i].volume = 0;
                    IncidentalMusic[i].enabled = false;
                    if (i == IncidentalMusic.Count - 1)
                    {
                        IncidentalMusicDown = false;
                    }
                }
            }
        }

        // Fade-up takes priority. When both flags are set, the Down flag is cleared here before
        // its own block is reached.
        if (DengLuMusicUp)
        {
            if (DengLuMusicDown)
            {
                DengLuMusicDown = false;
            }
            if (mDengLuSound.volume < 1)
            {
                mDengLuSound.volume += Time.deltaTime;
            }
            else
            {
                mDengLuSound.volume = 1;
                DengLuMusicUp = false;
            }
        }
        if (DengLuMusicDown)
        {
            if (DengLuMusicUp)
            {
                DengLuMusicUp = false;
            }
            // The login music fades down only to 0.3, never to silence.
            if (mDengLuSound.volume > 0.3f)
            {
                mDengLuSound.volume -= Time.deltaTime;
            }
            else
            {
                mDengLuSound.volume = 0.3f;
                DengLuMusicDown = false;
            }
        }
    }
};
