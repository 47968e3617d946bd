// Replacement of NGUI's UIAtlas: an asset naming the sprites of one atlas texture and their sizes.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loaded with Resources.Load(path, typeof(UIAtlas)) from a .asset text file, for example:
/// <code>
/// UIAtlas
/// mSpriteNames = ["icon_a", "icon_b"]
/// mSpriteSizes = [(64,64), (120,60)]
/// </code>
/// The n-th size belongs to the n-th name.
/// </summary>
public class UIAtlas : Object
{
	public List<string> mSpriteNames = new List<string>();
	public List<Vector2> mSpriteSizes = new List<Vector2>();

	/// <summary>Gives the size in pixels of the named sprite; false when the atlas has no such sprite.</summary>
	public bool GetSpriteSize(string spriteName, out Vector2 size)
	{
		int i = mSpriteNames.IndexOf(spriteName);
		if (i < 0 || i >= mSpriteSizes.Count)
		{
			size = Vector2.zero;
			return false;
		}
		size = mSpriteSizes[i];
		return true;
	}
}
