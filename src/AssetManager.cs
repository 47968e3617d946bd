using System.Collections.Generic;

/// <summary>
/// The bundle assets already loaded, by url, so a window opened again does not fetch its bundle
/// twice. Del forgets one so that its next load fetches it anew.
/// </summary>
public class AssetManager
{
	private static AssetManager mInstance;
	private readonly Dictionary<string, UnityEngine.Object> mAssets = new Dictionary<string, UnityEngine.Object>();

	public static AssetManager Instance()
	{
		if (mInstance == null)
		{
			mInstance = new AssetManager();
		}
		return mInstance;
	}

	public void Add(string url, UnityEngine.Object asset)
	{
		mAssets[url] = asset;
	}

	/// <summary>The asset loaded from that url, or null.</summary>
	public UnityEngine.Object Get(string url)
	{
		UnityEngine.Object asset;
		return mAssets.TryGetValue(url, out asset) ? asset : null;
	}

	public void Del(string url)
	{
		mAssets.Remove(url);
	}
}
