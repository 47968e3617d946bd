namespace InterMsg
{
	/// <summary>
	/// uiToui codes raised from the imperial hegemony panel.
	/// </summary>
	public class InterMessageType
	{
		/// <summary>Shows another player's properties (UIMsgType.OPEN_OTHER_EQUIP).</summary>
		public const int PLAYER_INFO = 0x0f03;
		/// <summary>Opens the guild panel for the title holders (UIMsgType.SHOW_GUILD_PANEL).</summary>
		public const int TitlePanel_PROP = 0x0600;
		/// <summary>
		/// Sent after a request whose answer comes back as a server window; the panel stays as it is
		/// to receive it.
		/// </summary>
		public const int WINODW_RECEIVE = 0x4203;
	}
}
