// Replacement of NGUI's UIPanel: the group of widgets drawn together, with its clipping, depth and render queue.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	/// <summary>Automatic: the render queue follows the panels' depth order, starting at 3000.
	/// StartAt: the panel's draw calls start at startingRenderQueue. Explicit: all of them use it.</summary>
	public enum RenderQueue
	{
		Automatic,
		StartAt,
		Explicit,
	}

	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;
	public string sortingLayerName;
	public int depth;
	/// <summary>The clipped area: center x, center y, width, height.</summary>
	public Vector4 clipRange;
	/// <summary>How far the clipped area has been scrolled.</summary>
	public Vector2 clipOffset;

	float mAlpha = 1f;

	/// <summary>Opacity of every widget of the panel, from 0 to 1.</summary>
	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}
}
