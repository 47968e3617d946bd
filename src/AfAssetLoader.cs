using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads asset bundles for the UI, one job per AssetInfo. AddAssetJobs queues a job and fetches
/// its url at once; jobs finish on later frames, first in first out: the bundle is built from
/// the fetched bytes and the callback gets its main asset (a prefab outside the live scene) and
/// the caller's param. An asset already held by AssetManager is not fetched again. A failed fetch
/// or bundle is logged and calls nothing; a callback that throws is logged and the next job goes
/// on.
/// </summary>
public class AfAssetLoader : MonoBehaviour
{
	class Job
	{
		public AssetInfo mInfo;
		public WWW mWWW;
	}

	private readonly List<Job> mJobs = new List<Job>();

	public void AddAssetJobs(AssetInfo info)
	{
		Job job = new Job();
		job.mInfo = info;
		if (AssetManager.Instance().Get(info.url) == null)
		{
			job.mWWW = new WWW(info.url);
		}
		mJobs.Add(job);
	}

	/// <summary>Drops the jobs of that kind that have not finished.</summary>
	public void ClearJob(TaskType type)
	{
		mJobs.RemoveAll(j => j.mInfo.tasktype == type);
	}

	void Update()
	{
		while (mJobs.Count > 0)
		{
			Job job = mJobs[0];
			if (job.mWWW != null && !job.mWWW.isDone)
			{
				return;
			}
			mJobs.RemoveAt(0);
			Finish(job);
		}
	}

	void Finish(Job job)
	{
		AssetInfo info = job.mInfo;
		Object prefab = AssetManager.Instance().Get(info.url);
		if (prefab == null)
		{
			if (job.mWWW == null)
			{
				// The asset was dropped from AssetManager after the job was queued.
				job.mWWW = new WWW(info.url);
				mJobs.Insert(0, job);
				return;
			}
			if (job.mWWW.error != null)
			{
				Debug.Log("AfAssetLoader: " + info.url + ": " + job.mWWW.error);
				return;
			}
			try
			{
				prefab = AssetBundle.LoadFromMemory(job.mWWW.bytes).mainAsset;
			}
			catch (System.Exception e)
			{
				Debug.Log("AfAssetLoader: " + info.url + " is not a bundle: " + e.Message);
				return;
			}
			AssetManager.Instance().Add(info.url, prefab);
		}
		try
		{
			info.callback(prefab, info.param);
		}
		catch (System.Exception e)
		{
			Debug.Log("AfAssetLoader: callback for " + info.url + " failed: " + e);
		}
	}
}
