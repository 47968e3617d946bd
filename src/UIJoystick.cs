using UnityEngine;

/// <summary>
/// The on-screen joystick; UIMsgReceive shows or hides its object as the UI setting says.
/// </summary>
public class UIJoystick : MonoBehaviour
{
}
