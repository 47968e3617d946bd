namespace InterSource
{
	/// <summary>
	/// Views that server talk windows and the network side ask the UI to show. The values are the
	/// UIMsgType codes handed to uiToui.
	/// </summary>
	public enum ViewId
	{
		EVIEW_ID_PANEL_ATTRIBUTE = 0x0300,			// UIMsgType.SHOWROLEPANEL
		EVIEW_ID_PANEL_CREATE_NEW_CHAR = 0x1404,	// UIMsgType.CREATECHARACTERPANEL
		EVIEW_ID_PANEL_CHONGZHI = 0x1702,			// UIMsgType.OPENCHONGZHIPANEL
		EVIEW_ID_PANEL_KAIFU = 0x3800,				// UIMsgType.SHOWKAIFU
		EVIEW_ID_UI_OFF_LINE_ADD_2_CHAT = 0x3B02,	// after SHOW_OFFLINE / QUITOFFLINE
	}
}
