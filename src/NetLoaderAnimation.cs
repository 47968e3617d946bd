using System.Collections.Generic;

namespace InterSource
{
	/// <summary>
	/// Loads the animations of characters, mounts and wings by path ("mount/1", "in/310001"),
	/// each from Global.ASSERT_PATH + path + ".assetbundle", and keeps one DisplayAnim per path
	/// until it is released.
	/// </summary>
	public class NetLoaderAnimation
	{
		private readonly Dictionary<string, DisplayAnim> mAnims = new Dictionary<string, DisplayAnim>();

		/// <summary>The animation of that path, started on first use.</summary>
		public DisplayAnim LoadAnim(string path, bool loop)
		{
			DisplayAnim anim;
			if (!mAnims.TryGetValue(path, out anim))
			{
				anim = new DisplayAnim(path, Global.ASSERT_PATH + path + ".assetbundle", loop);
				mAnims[path] = anim;
			}
			return anim;
		}

		/// <summary>Releases the animation of that path; a later LoadAnim fetches it again.</summary>
		public void DestroyedAnim(string path)
		{
			DisplayAnim anim;
			if (mAnims.TryGetValue(path, out anim))
			{
				anim.Release();
				mAnims.Remove(path);
			}
		}

		/// <summary>Releases every animation.</summary>
		public void DestroyTheEnd()
		{
			foreach (DisplayAnim anim in mAnims.Values)
			{
				anim.Release();
			}
			mAnims.Clear();
		}
	}
}
