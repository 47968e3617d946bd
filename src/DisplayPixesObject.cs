using UnityEngine;

/// <summary>
/// An object drawn on the map (a character, an NPC, an effect): the id the server knows it by,
/// its kind, its name and the tile it stands on.
/// </summary>
public class DisplayPixesObject : MonoBehaviour
{
	/// <summary>The server's id of the object.</summary>
	public uint mParam;
	/// <summary>An ObjectType value.</summary>
	public uint mObjectType;
	public string mName = string.Empty;
	public int mLogicPositionX;
	public int mLogicPositionY;
	/// <summary>Shows the name above the object, when it has one.</summary>
	public UILabel mNameLabel;

	/// <summary>Makes the object blank so it can be used again.</summary>
	public virtual void Init()
	{
		mParam = 0;
		mName = string.Empty;
		mLogicPositionX = 0;
		mLogicPositionY = 0;
		if (mNameLabel != null)
		{
			mNameLabel.text = string.Empty;
		}
	}

	/// <summary>Takes the object off the map.</summary>
	public virtual void DestroyTheEnd()
	{
		if (DisplayMap.mLayerMid != null && DisplayMap.mLayerMid.find_object(mParam) == this)
		{
			DisplayMap.mLayerMid.remove_object(mParam);
		}
	}
}
