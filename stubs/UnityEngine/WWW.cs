// Stand-in for Unity's WWW and WWWForm: real HTTP GET and POST (and file://) through HttpClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> mFields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { mFields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient mClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task mTask;
		byte[] mBytes;
		string mError;

		public string url { get; private set; }

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			mTask = Task.Run(() => Fetch(form));
		}

		async Task Fetch(WWWForm form)
		{
			try
			{
				if (url.StartsWith("file://"))
				{
					string path = new Uri(url).LocalPath;
					if (File.Exists(path)) mBytes = File.ReadAllBytes(path);
					else mError = "Couldn't open file " + path;
					return;
				}
				HttpResponseMessage r = form == null
					? await mClient.GetAsync(url)
					: await mClient.PostAsync(url, new FormUrlEncodedContent(form.mFields));
				mBytes = await r.Content.ReadAsByteArrayAsync();
				if (!r.IsSuccessStatusCode) mError = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e)
			{
				mError = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
		}

		public bool isDone { get { return mTask.IsCompleted; } }
		/// <summary>
		/// progress jumps from 0 to 1 here, unlike Unity's WWW, which reports the fraction
		/// downloaded so far.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		/// <summary>null when the fetch succeeded.</summary>
		public string error { get { return isDone ? mError : null; } }
		public byte[] bytes { get { return isDone && mBytes != null ? mBytes : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture
		{
			get { Texture2D t = new Texture2D(2, 2); t.LoadImage(bytes); return t; }
		}
		public AssetBundle assetBundle { get { return AssetBundle.LoadFromMemory(bytes); } }
		/// <summary>
		/// Dispose does nothing here, unlike Unity's WWW, which aborts a running download.
		/// </summary>
		public void Dispose() { }
	}
}
