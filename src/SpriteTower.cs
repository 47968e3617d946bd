using UnityEngine;

/// <summary>
/// 精灵塔: the sprite tower window, opened by an NPC's talk.
/// </summary>
public class SpriteTower : MonoBehaviour
{
	public UILabel mMsgLab;
	/// <summary>The NPC that opened the window.</summary>
	public uint mSrcID;
	public string mMsg;

	/// <summary>Shows the NPC's message.</summary>
	public void ShowSpriteTower(uint srcID, string msg)
	{
		mSrcID = srcID;
		mMsg = msg;
		if (mMsgLab != null)
		{
			mMsgLab.text = msg;
		}
	}
}
