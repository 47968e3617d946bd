using UnityEngine;

/// <summary>
/// A player on the map, the main character (DisplayMap.mTarget) or another one: its name line
/// with colour and VIP mark, its star mark, and whether it walks.
/// </summary>
public class DisplayObjectPlayer : DisplayPixesObject
{
	public int mNameColor;
	public bool mIsVip;
	/// <summary>Reborn level of the player, shown by the star mark.</summary>
	public int mStarLevel;
	public GameObject mStarMark;
	/// <summary>True while the player cannot move.</summary>
	public bool mParalysis;
	/// <summary>True while the player walks towards a target.</summary>
	public bool mIsMoving;

	/// <summary>Sets the name line: the text, its colour code and the VIP mark.</summary>
	public void SetName(string name, int color, bool isVip)
	{
		mName = name ?? string.Empty;
		mNameColor = color;
		mIsVip = isVip;
		if (mNameLabel != null)
		{
			mNameLabel.text = (isVip ? "[VIP]" : string.Empty) + mName;
		}
	}

	/// <summary>Reads the player's reborn level from the map's ghost and shows the star mark for it.</summary>
	public void CheckStarLevel()
	{
		InterMsg.InterGhost ghost = null;
		lock (Global.mInterClient.mMap.mGhosts)
		{
			Global.mInterClient.mMap.mGhosts.TryGetValue(mParam.ToString(), out ghost);
		}
		if (ghost == null)
		{
			return;
		}
		mStarLevel = ghost.mRebornLevel;
		if (mStarMark != null)
		{
			mStarMark.SetActive(mStarLevel > 0);
		}
	}

	/// <summary>Stops walking where the player stands.</summary>
	public void StopMove()
	{
		mIsMoving = false;
	}

	/// <summary>
	/// Takes the player off the map; with clear its state is also reset. DisplayMap.mTarget keeps
	/// pointing at the main character until DisplayMap.DestroyTheEnd.
	/// </summary>
	public void DestroyTheEnd(bool clear)
	{
		StopMove();
		base.DestroyTheEnd();
		if (clear)
		{
			mNameColor = 0;
			mIsVip = false;
			mStarLevel = 0;
			mParalysis = false;
			Init();
		}
	}
}
