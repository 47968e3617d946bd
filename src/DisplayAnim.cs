using UnityEngine;

namespace InterSource
{
	/// <summary>
	/// One animation fetched from the resource service: a bundle whose root carries the sprite
	/// collection (tk2dSpriteCollectionData) and the frame offsets (DisplayVDD). Until the bundle
	/// has arrived GetGameObject gives null; a failed fetch is logged and it stays null.
	/// </summary>
	public class DisplayAnim
	{
		public string mPath;
		/// <summary>Whether the animation is meant to loop.</summary>
		public bool mLoop;
		/// <summary>Frame offsets; set once the animation is loaded.</summary>
		public DisplayVDD mVDD;

		private WWW mWWW;
		private tk2dSpriteCollectionData mCollection;

		public DisplayAnim(string path, string url, bool loop)
		{
			mPath = path;
			mLoop = loop;
			mWWW = new WWW(url);
		}

		/// <summary>The sprite collection of the animation, or null while it is not loaded.</summary>
		public tk2dSpriteCollectionData GetGameObject()
		{
			if (mCollection == null && mWWW != null && mWWW.isDone)
			{
				Build();
			}
			return mCollection;
		}

		/// <summary>Drops the loaded data and any fetch still running.</summary>
		public void Release()
		{
			mWWW = null;
			mCollection = null;
			mVDD = null;
		}

		void Build()
		{
			WWW www = mWWW;
			mWWW = null;
			if (www.error != null)
			{
				Debug.Log("DisplayAnim: " + www.url + ": " + www.error);
				return;
			}
			try
			{
				GameObject root = AssetBundle.LoadFromMemory(www.bytes).mainAsset as GameObject;
				tk2dSpriteCollectionData collection = root.GetComponent<tk2dSpriteCollectionData>();
				if (collection == null)
				{
					Debug.Log("DisplayAnim: " + www.url + " holds no sprite collection");
					return;
				}
				mVDD = root.GetComponent<DisplayVDD>() ?? root.AddComponent<DisplayVDD>();
				mCollection = collection;
			}
			catch (System.Exception e)
			{
				Debug.Log("DisplayAnim: " + www.url + ": " + e.Message);
			}
		}
	}
}
