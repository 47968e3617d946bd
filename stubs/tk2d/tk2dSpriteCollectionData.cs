// Replacement of 2D Toolkit's tk2dSpriteCollectionData: the named frames of one sprite collection.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lives on a game object, as in 2D Toolkit; a sprite's id is its index in mSpriteNames.</summary>
public class tk2dSpriteCollectionData : MonoBehaviour
{
	public List<string> mSpriteNames = new List<string>();

	/// <summary>The id of the named sprite, or defaultValue when the collection has none of that name.</summary>
	public int GetSpriteIdByName(string name, int defaultValue)
	{
		int id = mSpriteNames.IndexOf(name);
		return id < 0 ? defaultValue : id;
	}
}
