using System.IO;
using System.Xml;
using UnityEngine;
using InterMsg.Client;

/// <summary>
/// The game's shared state: the fonts and atlases loaded once at start-up, the client, the UI hub
/// and the helpers that every script reaches.
/// </summary>
public static class Global
{
	public static UIFont mFont14;
	public static UIFont RankFont;
	public static UIFont ShouChongFont;
	public static UIFont LiBaoMoney;
	public static UIFont QiangHuaFont;
	public static UIFont UpGradeFont;
	public static UIAtlas ItemAtlas;

	/// <summary>The object carrying UIMsgReceive (set in its Awake).</summary>
	public static GameObject mUIReceive;
	/// <summary>The object carrying GameMsgReceive (set in its Awake).</summary>
	public static GameObject mGameReceive;
	/// <summary>The client for the game server; it exists before the first connection.</summary>
	public static InterClient mInterClient = new InterClient();
	/// <summary>Fetches pictures and other files from the resource service on demand.</summary>
	public static InterSource.NetLoader netload = new InterSource.NetLoader();

	/// <summary>The AudioSource on UIMsgReceive's object that plays the interface sounds.</summary>
	public static AudioSource UIOpen;
	public static AudioClip buttonsound;
	public static AudioClip interfacesound;
	public static AudioClip mTabClickSound;

	/// <summary>Minutes until the eight-diagrams treasure is full (0 when it needs no reminder).</summary>
	public static int eightDiagramsLeftMin;
	/// <summary>Whether the player declared as a minor for the play-time limit.</summary>
	public static bool isChild;

	/// <summary>The text of the last alert shown.</summary>
	public static string mAlertText = string.Empty;

	/// <summary>Local folder where downloaded files are cached.</summary>
	public static string APP_Path
	{
		get { return config.APP_Path; }
	}

	/// <summary>Root URL of the resource service.</summary>
	public static string serverRes
	{
		get { return config.serverRes; }
	}

	/// <summary>URL prefix of the asset bundles and their data files on the resource service.</summary>
	public static string ASSERT_PATH
	{
		get { return config.serverRes + "data/android/"; }
	}

	/// <summary>Shows a short message to the player.</summary>
	public static void Alert(string text)
	{
		mAlertText = text;
		Debug.Log("Alert: " + text);
	}

	/// <summary>Plays the sound of a window opening.</summary>
	public static void UIOpenSound()
	{
		PlayInterface(interfacesound);
	}

	/// <summary>Plays the sound of a button that opens or closes something.</summary>
	public static void OpenCloseSound()
	{
		PlayInterface(buttonsound);
	}

	static void PlayInterface(AudioClip clip)
	{
		if (UIOpen == null || !UIOpen.enabled || clip == null)
		{
			return;
		}
		UIOpen.clip = clip;
		UIOpen.Play();
	}

	/// <summary>Writes a file, creating its folder; an existing file is replaced.</summary>
	public static void WriteBytes(string path, byte[] bytes)
	{
		string dir = Path.GetDirectoryName(path);
		if (!string.IsNullOrEmpty(dir))
		{
			Directory.CreateDirectory(dir);
		}
		File.WriteAllBytes(path, bytes);
	}

	/// <summary>The first node matching the XPath (an element name for the root), or null.</summary>
	public static XmlNode SelectNodeFromXmlDocument(XmlDocument doc, string path)
	{
		return doc.SelectSingleNode(path);
	}

	/// <summary>
	/// The picture kept as a binary TextAsset under Resources; a blank texture where it is
	/// missing.
	/// </summary>
	public static Texture2D TextAssetToTexture(string path)
	{
		TextAsset asset = Resources.Load(path, typeof(TextAsset)) as TextAsset;
		Texture2D texture = asset == null ? new Texture2D(2, 2) : byte2texture(asset.bytes);
		texture.name = path;
		return texture;
	}

	/// <summary>A texture from PNG or JPEG bytes.</summary>
	public static Texture2D byte2texture(byte[] bytes)
	{
		Texture2D texture = new Texture2D(2, 2);
		texture.LoadImage(bytes);
		return texture;
	}
}
