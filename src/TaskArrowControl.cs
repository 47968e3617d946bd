using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The arrows of the task side bar, one beside each task row (in the rows' order): ShowArrow
/// points at one row, the recommended task; HideAll takes every arrow away.
/// </summary>
public class TaskArrowControl : MonoBehaviour
{
	public List<GameObject> mArrows = new List<GameObject>();

	/// <summary>Shows the arrow of the row with this index and hides the others; -1 hides all.</summary>
	void ShowArrow(int index)
	{
		for (int i = 0; i < mArrows.Count; i++)
		{
			mArrows[i].SetActive(i == index);
		}
	}

	void HideAll()
	{
		ShowArrow(-1);
	}
}
