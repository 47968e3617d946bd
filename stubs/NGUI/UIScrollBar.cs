// Replacement of NGUI's UIScrollBar: the bar of a scroll view, with its position and handle size.
using UnityEngine;

public class UIScrollBar : UISlider
{
	/// <summary>Set when the handle's size is fixed by the game: the bar's size is then not taken
	/// from the scrolled content.</summary>
	public bool Karl_IsChange;

	float mSize = 1f;

	/// <summary>The scrolled position, from 0 (start) to 1 (end). The same as value.</summary>
	public float scrollValue
	{
		get { return value; }
		set { this.value = value; }
	}

	/// <summary>The handle's share of the bar, from 0 to 1.</summary>
	public float barSize
	{
		get { return mSize; }
		set { mSize = Mathf.Clamp01(value); }
	}
}
