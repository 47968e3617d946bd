/// <summary>
/// Shared settings passed to UCGameSdk.initSDK, plus runtime flags.
/// </summary>
public static class UCConfig
{	
	// 接入CPID
	public static int cpid = 51611;

	// 接入游戏ID
	public static int gameid = 552006;

	// 区服信息
	//   必须大于0
	public static int serverid = 0;

	//   1~20个字符
	public static string servername = "kuanzhantianxia";

	// SDK是否显示Log
	// 该值必须取以下值：
	//   UCLogLevelDebug
	//   UCLogLevelInfo
	//   UCLogLevelWarn
	//   UCLogLevelError
	public static int logLevel = 2;

	// 游戏支持的游戏屏幕方向
	// 该值取以下值：
	//   1:横屏
	//   0:竖屏
	// 该参数设置后不能更改
	public static int orientation = 1;

	// 是否开启Debug模式(开启后会跳过联网验证流程，仅用于开发调试)
	// 开发调试阶段设置为True
	// 游戏发行版本必须设置为False
	public static bool debugMode = false;

	// 是否启用支付历史记录页面
	// 开启应联系UC对接人
	// 注意：目前新注册账户暂不支持该功能
	public static bool enablePayHistory = false;

	// 是否启用登出功能
	// 开启应联系UC接入人
	public static bool enableLogout = false;

	// SDK直接进入登录UI的开关
	// 当switch==1时：SDK直接进入登录UI
	//             2：默认状态，设置UI是否直接进入登录UI的开关
	//             0：SDK不进入登录UI
	public static int loginUISwitch = 1;

	/// <summary>
	/// inited is set by OnInitResult, and logined is toggled by the login and logout callbacks in
	/// Recieve.
	/// </summary>
	public static bool inited = false;
	public static int initRetryTimes = 0;
	public static bool logined = false;
}
