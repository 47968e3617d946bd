/// <summary>
/// UI settings shared by the notice and tutorial scripts.
/// </summary>
public class UIConfig
{
	/// <summary>uiToui codes those scripts send (UIMsgType values).</summary>
	public enum Messageall
	{
		/// <summary>UIMsgType.QUITDIALOGPANEL: an open NPC dialog gives way to a popup.</summary>
		msg_to_ui_TaskToSkillClose = 0x1905,
		/// <summary>UIMsgType.QUITNEWPLAYERTIPS: the tutorial has faded out.</summary>
		msg_to_ui_communicationcancel = 0x3101,
		/// <summary>UIMsgType.SHOW_NEWFUNCTION_SPECIAL: the full-screen new-function showcase.</summary>
		msg_to_ui_SkillNewTips = 0x4300,
	}
}
