using UnityEngine;

/// <summary>
/// The close button of the open window. The window's loader names the window in OutTarget (and
/// sometimes a parameter in quitMsgParam); a click sends that window's quit message to
/// UIMsgReceive.uiToui. PanelOut resets both, so the default closes whatever is open.
/// </summary>
public class GamePanelOut : MonoBehaviour
{
	/// <summary>The windows the button can close; each value is the uiToui message that closes it.</summary>
	public enum PanelName
	{
		/// <summary>No window of its own: clears whatever window is open (12545).</summary>
		QUITOTHERPANEL = 12545,
		QUITOTHEREQUIP = UIMsgType.QUIT_OTHER_EQUIP,
		QUITKFYLPANEL = UIMsgType.QUITKFYLPANEL,
		QUITQWFWPANEL = UIMsgType.QUITQWFWPANEL,
		QUITZJJNPANEL = UIMsgType.QUITZJJNPANEL,
		QUITQHLBPANEL = UIMsgType.QUITQHLBPANEL,
		QUITZZHYPANEL = UIMsgType.QUITZZHYPANEL,
		QUITZGBQPANEL = UIMsgType.QUITZGBQPANEL,
		CLOSEBONUS = UIMsgType.CLOSEBONUS,
		CLOSEBONUSDEPOT = UIMsgType.CLOSEBONUSDEPOT,
		CLOSEBONUSITEM = UIMsgType.QUITBONUSITEM,
		QUITTESEWANFAPANEL = UIMsgType.QUITTESEWANFAPANEL,
		QUITBOSSPANEL = UIMsgType.QUITBOSSPANEL,
		QUITVIP = UIMsgType.CLOSEVIPPANEL,
		QUITLIVENESSPANEL = UIMsgType.QUITLIVENESSPANEL,
		QUIT7DAYPANEL = UIMsgType.QUIT7DAYPANEL,
		QUITEVERYDAYPANEL = UIMsgType.QUITEVERYDAYPANEL,
		QUITFULIPANEL = UIMsgType.QUITFULIPANEL,
		QUITSHENQIPANEL = UIMsgType.QUITSHENQIPANEL,
		QUITSHOUCHONGPANEL = UIMsgType.QUITSHOUCHONGPANEL,
		QUITCHAOZHIPANEL = UIMsgType.QUITCHAOZHIPANEL,
		QUITJIJINPANEL = UIMsgType.QUITJIJINPANEL,
		QUITJYPANEL = UIMsgType.QUITJYPANEL,
		QUITSIHUO = UIMsgType.QUITSIHUOPANEL,
		QUITKAIFU = UIMsgType.QUITKAIFU,
		QUITEMAILPANEL = UIMsgType.QUITEMAILPANEL,
		QUITRECHARGEACTIVITY = UIMsgType.QUITRECHARGEACTIVITY,
		QUITOFFLINEPANEL = UIMsgType.QUITOFFLINE,
		QUITCZJL = UIMsgType.QUITCZJL,
		QUITEIGHTDIAGRAMSPANEL = UIMsgType.QUIT_EIGHTDIAGRAMS_PANEL,
		QUITIMPERIALHEGEMONYPANEL = UIMsgType.QUIT_IMPERIALHEGEMONY_PANEL,
	}

	/// <summary>The window a click closes.</summary>
	public PanelName OutTarget = PanelName.QUITOTHERPANEL;

	/// <summary>Text handed to the quit message as its param; empty sends none.</summary>
	public string quitMsgParam = string.Empty;

	void OnClick()
	{
		// The message is built before it is sent: closing the window runs PanelOut, which resets
		// OutTarget and quitMsgParam.
		InterSource.Msgparam msg = new InterSource.Msgparam();
		msg.msgType = (int)OutTarget;
		if (!string.IsNullOrEmpty(quitMsgParam))
		{
			msg.param = quitMsgParam;
		}
		Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(msg);
	}
}
