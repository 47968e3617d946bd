// Replacement of NGUI's UISlider: a bar showing a value from 0 to 1 with a foreground widget.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	/// <summary>The widget drawn over the filled part of the bar.</summary>
	public UIWidget foregroundWidget;

	float mValue = 1f;

	/// <summary>The value, from 0 to 1.</summary>
	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}

	/// <summary>The same as value.</summary>
	public float sliderValue
	{
		get { return value; }
		set { this.value = value; }
	}
}
