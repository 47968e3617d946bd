using UnityEngine;

/// <summary>
/// Keeps a particle effect drawn in the right order among NGUI panels by giving it a render
/// queue.
/// </summary>
public class ParticleRenderQ : MonoBehaviour
{
	/// <summary>The render queue the particles draw in.</summary>
	public int mRenderQ = 3000;
	/// <summary>The particles' materials.</summary>
	public Material[] mMaterials;

	/// <summary>
	/// Sets the render queue; with includeChildren the effects below this object get it too.
	/// </summary>
	public void SetRenderQ(int renderQ, bool includeChildren)
	{
		mRenderQ = renderQ;
		if (mMaterials != null)
		{
			foreach (Material m in mMaterials)
			{
				if (m != null)
				{
					m.renderQueue = renderQ;
				}
			}
		}
		if (includeChildren)
		{
			foreach (ParticleRenderQ child in GetComponentsInChildren<ParticleRenderQ>(true))
			{
				if (child != this)
				{
					child.SetRenderQ(renderQ, false);
				}
			}
		}
	}
}
