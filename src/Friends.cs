using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 好友: the friends window. UIMsgReceive clears and sets it up again each time the friend list
/// arrives.
/// </summary>
public class Friends : MonoBehaviour
{
	/// <summary>The rows on show.</summary>
	public List<GameObject> mItemList = new List<GameObject>();
	/// <summary>How many times the window was set up.</summary>
	public int mInitCount;

	/// <summary>Removes the rows on show.</summary>
	public void clearData()
	{
		for (int i = 0; i < mItemList.Count; i++)
		{
			if (mItemList[i] != null)
			{
				Destroy(mItemList[i]);
			}
		}
		mItemList.Clear();
	}

	public void setInitData()
	{
		mInitCount++;
	}
}
