using UnityEngine;

/// <summary>
/// The UI settings window. Its joystick choice is kept in the two static flags that UIMsgReceive
/// reads when it applies the setting.
/// </summary>
public class UISettingPanel : MonoBehaviour
{
	/// <summary>Set when the joystick choice changed and has not been applied yet.</summary>
	public static bool isCheckJoystatic;

	/// <summary>Whether the joystick is to be shown.</summary>
	public static bool isShowJoystick = true;
}
