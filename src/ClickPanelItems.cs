using UnityEngine;

/// <summary>
/// The widgets of a new-function notice: caption, icon and the icon's text sprite.
/// </summary>
public class ClickPanelItems : MonoBehaviour
{
	public UILabel label;
	public UISprite icon;
	public UISprite iconText;
}
