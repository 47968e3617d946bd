using UnityEngine;

/// <summary>
/// Root of the in-game HUD. It is active while the player is in the game; the copy countdown
/// hangs under its rotary anchor.
/// </summary>
public class GamePanelController : MonoBehaviour
{
	/// <summary>Anchor of the rotary (skill wheel) corner.</summary>
	public UIAnchor rotaryAnchor;
}
