// Stand-in for Unity's runtime services (Time, Screen, Application, PlayerPrefs, Debug, Input) and
// its plain components and assets (audio, camera, collider, textures): state only, no device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Time.time here advances by the unscaled frame step and is the same inside a fixed step,
	/// unlike Unity, where it is scaled by timeScale and gives Time.fixedTime inside FixedUpdate.
	/// </summary>
	public static class Time
	{
		static float mTime, mDelta, mRealtime;
		internal static bool mInFixed;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
		public static float time { get { return mInFixed ? mTime : mTime; } }
		public static float deltaTime { get { return mInFixed ? fixedDeltaTime : mDelta * timeScale; } }
		public static float unscaledDeltaTime { get { return mDelta; } }
		public static float realtimeSinceStartup { get { return mRealtime; } }
		public static float timeSinceLevelLoad { get { return mTime; } }
		internal static void BeginFrame(float dt) { mDelta = dt; mTime += dt; mRealtime += dt; frameCount++; }
		internal static void Reset() { mTime = 0; mDelta = 0; mRealtime = 0; frameCount = 0; timeScale = 1f; fixedDeltaTime = 0.02f; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor, LinuxPlayer }

	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-persistent");
		public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		public static string dataPath = AppContext.BaseDirectory;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool isQuitting;
		public static int targetFrameRate = 30;
		public static bool runInBackground;

		/// <summary>Ends the game: every script gets OnApplicationQuit and the host stops its frames.</summary>
		public static void Quit()
		{
			if (isQuitting) return;
			isQuitting = true;
			EngineLoop.Quit();
		}
	}

	/// <summary>Settings kept in a file under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> mValues;
		static string mLoadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (mValues == null || mLoadedFrom != FilePath)
				{
					mLoadedFrom = FilePath;
					mValues = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) mValues[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
						}
				}
				return mValues;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

		/// <summary>
		/// Every set writes the whole file at once, unlike Unity, which keeps changes in memory
		/// until Save or quit.
		/// </summary>
		static void Set(string key, string typed) { Values[key] = typed; Save(); }
		static string Get(string key, char type)
		{
			return Values.TryGetValue(key, out string v) && v.Length > 0 && v[0] == type ? v.Substring(1) : null;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void SetInt(string key, int v) { Set(key, "i" + v); }
		public static void SetFloat(string key, float v) { Set(key, "f" + v.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string v) { Set(key, "s" + v); }
		public static int GetInt(string key, int def = 0) { string v = Get(key, 'i'); return v == null ? def : int.Parse(v); }
		public static float GetFloat(string key, float def = 0f) { string v = Get(key, 'f'); return v == null ? def : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
		public static string GetString(string key, string def = "") { return Get(key, 's') ?? def; }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
	}

	public enum KeyCode { None, Escape, Return, Space, Backspace, Menu, Home }

	/// <summary>Keys pressed by the host: a press is seen as down during the next frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> mDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> mPressed = new HashSet<KeyCode>();
		public static void Press(KeyCode key) { mPressed.Add(key); }
		public static bool GetKeyDown(KeyCode key) { return mDown.Contains(key); }
		public static bool GetKey(KeyCode key) { return mDown.Contains(key); }
		/// <summary>
		/// GetKeyUp is always false here, and GetKey is true only for the one frame after a press,
		/// unlike Unity, which reports releases and keys held down.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return false; }
		internal static void EndFrame() { mDown.Clear(); mDown.UnionWith(mPressed); mPressed.Clear(); }
		internal static void Reset() { mDown.Clear(); mPressed.Clear(); }
		public static Vector3 mousePosition;
		public static int touchCount { get { return 0; } }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public float spatialBlend = 1f;
		bool mPlaying;
		/// <summary>Playing means a clip was started and not stopped; there is no sound device.</summary>
		public bool isPlaying { get { return mPlaying && clip != null; } }
		public int playCount;
		public void Play() { mPlaying = clip != null; playCount++; }
		public void Stop() { mPlaying = false; }
		public void Pause() { mPlaying = false; }
		public void PlayOneShot(AudioClip c) { playCount++; }
		public void PlayOneShot(AudioClip c, float volumeScale) { playCount++; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
		public bool orthographic = true;
		public int cullingMask = -1;
		public float depth;
		public Color backgroundColor;
		public float fieldOfView = 60f;
		public static Camera main
		{
			get
			{
				return GameObject.AllLive().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public enum TextureFormat { Alpha8, ARGB32, RGB24, RGBA32, ETC_RGB4, ATC_RGB4, ATC_RGBA8, DXT5 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;
	}

	public class Texture2D : Texture
	{
		public TextureFormat format;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width; this.height = height; this.format = format;
		}
		/// <summary>Reads the size from PNG or JPEG bytes; other bytes give false.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
				return true;
			}
			if (data[0] == 0xFF && data[1] == 0xD8)
			{
				for (int i = 2; i + 8 < data.Length;)
				{
					if (data[i] != 0xFF) return false;
					int marker = data[i + 1], len = (data[i + 2] << 8) | data[i + 3];
					if (marker >= 0xC0 && marker <= 0xC2)
					{
						height = (data[i + 5] << 8) | data[i + 6];
						width = (data[i + 7] << 8) | data[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}
		/// <summary>
		/// Both bodies are empty here, unlike Unity, where LoadRawTextureData fills the pixels and
		/// Apply uploads them.
		/// </summary>
		public void LoadRawTextureData(byte[] data) { }
		public void Apply() { }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, unlike Unity, which gives null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public int renderQueue = 3000;
		public Texture mainTexture;
		public Material(Shader s) { shader = s; }
	}

	public class TextAsset : Object
	{
		public byte[] bytes;
		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
	}
}
