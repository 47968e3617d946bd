/*
 * Sends one request to a list of URLs one at a time, trying the next only after the previous one
 * fails. The first reply without an error goes to the success handler. Once the list runs out, the
 * failure handler gets every failed request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TryAllUrls
{
	private MonoBehaviour mObj;
	private string[] mUrls;
	private WWWForm mForm;
	private OneSuccessedHandler mSuccess;
	private AllFailedHandler mFailed;

	private List<WWW> mList;
	private int mUrlIndex;

	public TryAllUrls(MonoBehaviour obj, string[] urls, WWWForm form,
		OneSuccessedHandler successHandler, AllFailedHandler failedHandler)
	{
		this.mObj = obj;
		this.mUrls = urls;
		this.mForm = form;
		this.mSuccess = successHandler;
		this.mFailed = failedHandler;
		this.mList = new List<WWW>();

		// Starts at -1 because SubConnect increments before use; Connect resets it, so the object
		// can be run again.
		this.mUrlIndex = -1;
	}

	public void Connect()
	{
		mUrlIndex = -1;
		mList.Clear();
		SubConnect(null);
	}

	// www is null, or an error is of www.
	private void SubConnect(WWW www)
	{
		++mUrlIndex;
		// With an empty URL array the failure handler runs at once with an empty list.
		if ((0 <= mUrlIndex) && (mUrlIndex < mUrls.Length))
		{
			mObj.StartCoroutine(Coroutine(mUrls[mUrlIndex]));
		}
		else
		{
			mFailed(mList);
		}
	}

	private IEnumerator Coroutine(string url)
	{
		WWW www;

		// A null form sends a GET; otherwise the form is posted.
		if (this.mForm == null)
		{
			www = new WWW(url);
		}
		else // post
		{
			www = new WWW(url, this.mForm);
		}
		
		yield return www;
		
		if (www.error == null)
		{
			mSuccess(www);
		}
		else
		{
			Debug.Log("TryAllUrls: " + url + " failed: " + www.error);
			mList.Add(www);
			// Chains to the next URL; success stops the chain, so at most one success call is
			// made.
			SubConnect(www);
		}
	}
}
