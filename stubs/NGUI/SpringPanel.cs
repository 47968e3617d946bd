// Replacement of NGUI's SpringPanel: moves a clipped panel smoothly to a target position, scrolling its clipping along.
using UnityEngine;

/// <summary>Each frame the panel moves toward target; the clip offset moves the other way, so the
/// clipped area stays in place on screen. Once there, the spring turns itself off.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	void Update()
	{
		UIPanel panel = GetComponent<UIPanel>();
		Vector3 before = transform.localPosition;
		// The share of the way covered this frame, as NGUI's spring: 0.1% per strength unit each millisecond.
		float dt = Mathf.Min(Time.deltaTime, 1f);
		float t = 1f - (float)System.Math.Pow(1.0 - 0.001 * strength, Mathf.RoundToInt(dt * 1000f));
		Vector3 after = Vector3.Lerp(before, target, t);
		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
		if (panel != null)
		{
			Vector3 moved = after - before;
			panel.clipOffset = new Vector2(panel.clipOffset.x - moved.x, panel.clipOffset.y - moved.y);
		}
	}
}
