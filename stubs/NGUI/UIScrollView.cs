// Replacement of NGUI's UIScrollView: makes the content of its panel draggable, with an optional scroll bar.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	/// <summary>Whether the content is kept within the panel's clipped area.</summary>
	public bool restrictWithinPanel = true;
	public UIScrollBar verticalScrollBar;
}
