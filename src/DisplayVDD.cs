using System.Collections.Generic;
using UnityEngine;

namespace InterSource
{
	/// <summary>
	/// The frame offsets of an animation (the pivot of each frame in pixels), carried beside its
	/// sprite collection in the animation's bundle. A frame without an entry has offset 0.
	/// </summary>
	public class DisplayVDD : MonoBehaviour
	{
		public List<int> mPX = new List<int>();
		public List<int> mPY = new List<int>();

		public int getPX(int frame)
		{
			return frame >= 0 && frame < mPX.Count ? mPX[frame] : 0;
		}

		public int getPy(int frame)
		{
			return frame >= 0 && frame < mPY.Count ? mPY[frame] : 0;
		}
	}
}
