// Replacement of 2D Toolkit's tk2dSprite: shows one sprite of a sprite collection.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	tk2dSpriteCollectionData mCollection;
	int mSpriteId;

	/// <summary>The collection the sprite is drawn from.</summary>
	public tk2dSpriteCollectionData Collection
	{
		get { return mCollection; }
		set { mCollection = value; }
	}

	/// <summary>The shown sprite's index in Collection.</summary>
	public int spriteId
	{
		get { return mSpriteId; }
		set { mSpriteId = value; }
	}

	/// <summary>Shows the named sprite of the current collection; false (and nothing changes) when
	/// the collection has no sprite of that name.</summary>
	public bool SetSprite(string spriteName)
	{
		return SetSprite(mCollection, spriteName);
	}

	/// <summary>Switches to newCollection and shows its named sprite; false (and nothing changes)
	/// when newCollection has no sprite of that name.</summary>
	public bool SetSprite(tk2dSpriteCollectionData newCollection, string spriteName)
	{
		int id = newCollection == null ? -1 : newCollection.GetSpriteIdByName(spriteName, -1);
		if (id == -1)
		{
			Debug.LogError("SetSprite - Sprite not found in collection: " + spriteName);
			return false;
		}
		mCollection = newCollection;
		mSpriteId = id;
		return true;
	}
}
