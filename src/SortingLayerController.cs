using UnityEngine;

/// <summary>
/// Keeps a sprite drawn in the right order among NGUI panels by giving it a render queue, one
/// above the panel it shows in.
/// </summary>
public class SortingLayerController : MonoBehaviour
{
	/// <summary>The render queue the sprite draws in.</summary>
	public int mRenderQueue = 3000;
	/// <summary>The sprite's material, when it has one.</summary>
	public Material mMaterial;

	public void SetRenderQueue(int renderQueue)
	{
		mRenderQueue = renderQueue;
		if (mMaterial != null)
		{
			mMaterial.renderQueue = renderQueue;
		}
	}
}
