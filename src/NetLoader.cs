using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace InterSource
{
	/// <summary>
	/// Fetches files of the resource service (paths such as "data/in/310001.png" under
	/// config.serverRes) and keeps them in memory. A file not yet here is fetched in the
	/// background; when it arrives the UI gets INIT_ADDBACK with a NetData naming the asker's
	/// type and the path, so it can ask again.
	/// </summary>
	public class NetLoader
	{
		static readonly HttpClient mHttp = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private readonly Dictionary<string, byte[]> mLoaded = new Dictionary<string, byte[]>();
		private readonly HashSet<string> mLoading = new HashSet<string>();

		/// <summary>The file's bytes when they are here; otherwise starts the fetch and gives null.</summary>
		public byte[] LoadData(string path, int type)
		{
			lock (mLoaded)
			{
				byte[] bytes;
				if (mLoaded.TryGetValue(path, out bytes))
				{
					return bytes;
				}
				if (!mLoading.Add(path))
				{
					return null;
				}
			}
			UIMsgReceive receiver = Global.mUIReceive != null ? Global.mUIReceive.GetComponent<UIMsgReceive>() : null;
			string url = Global.serverRes + path;
			Task.Run(async () =>
			{
				byte[] data = null;
				try
				{
					HttpResponseMessage r = await mHttp.GetAsync(url);
					if (r.IsSuccessStatusCode)
					{
						data = await r.Content.ReadAsByteArrayAsync();
					}
					else
					{
						Debug.Log("NetLoader: " + url + ": " + (int)r.StatusCode);
					}
				}
				catch (Exception e)
				{
					Debug.Log("NetLoader: " + url + ": " + e.Message);
				}
				lock (mLoaded)
				{
					mLoading.Remove(path);
					if (data != null)
					{
						mLoaded[path] = data;
					}
				}
				if (data != null && receiver != null)
				{
					NetData loaded = new NetData();
					loaded.type = type;
					loaded.url = path;
					Msgparam msg = new Msgparam();
					msg.msgType = (int)InterSourceList.uitouimsgtype.INIT_ADDBACK;
					msg.param = loaded;
					receiver.netToui(msg);
				}
			});
			return null;
		}
	}
}
