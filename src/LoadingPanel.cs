using UnityEngine;

/// <summary>
/// The loading screen of the login flow, also used as the reconnect prompt. StartLoadProcess
/// starts its progress bar; the bar runs up to 99% and the screen waits there until UIMsgReceive
/// closes it. Hide hides the background picture while the bar stays up.
/// </summary>
public class LoadingPanel : MonoBehaviour
{
	/// <summary>What this copy of the prefab is used as.</summary>
	public enum MyType
	{
		LoadingPanel,
		ConnectAgainTips,
	}

	public MyType mType;
	public UIMsgReceive _uiMsgRce;

	/// <summary>Background picture.</summary>
	public GameObject mBg;
	/// <summary>Progress bar and its text.</summary>
	public GameObject mBar;
	public UISlider mSlider;
	public UILabel mProgressLab;
	/// <summary>Text under the bar: loading or reconnecting.</summary>
	public UILabel mTipsLab;

	/// <summary>Seconds the bar takes to reach 99%.</summary>
	public float mLoadTime = 3f;

	/// <summary>The kind of load the bar stands for (the Type of ShowLoadingBar).</summary>
	public int mLoadType;
	/// <summary>Progress from 0 to 0.99.</summary>
	public float mProgress;
	/// <summary>True while the bar runs.</summary>
	public bool mLoading;

	private bool mHide;

	/// <summary>Hides the background picture; the bar is left as it is.</summary>
	public bool Hide
	{
		get { return mHide; }
		set
		{
			mHide = value;
			if (mBg != null)
			{
				mBg.SetActive(!value);
			}
		}
	}

	/// <summary>Starts the bar from zero for a load of the given kind.</summary>
	public void StartLoadProcess(int type)
	{
		StartLoadProcess(type, true);
	}

	/// <summary>
	/// Starts a load of the given kind from zero and shows or hides the bar. As a reconnect
	/// prompt the text says the game is reconnecting.
	/// </summary>
	public void StartLoadProcess(int type, bool showBar)
	{
		mLoadType = type;
		mProgress = 0f;
		mLoading = true;
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
		if (mBar != null)
		{
			mBar.SetActive(showBar);
		}
		if (mTipsLab != null)
		{
			mTipsLab.text = mType == MyType.ConnectAgainTips ? "正在重新连接服务器..." : "正在加载...";
		}
		ShowProgress();
	}

	void Update()
	{
		if (!mLoading)
		{
			return;
		}
		mProgress += Time.deltaTime / mLoadTime;
		if (mProgress >= 0.99f)
		{
			mProgress = 0.99f;
			mLoading = false;
		}
		ShowProgress();
	}

	private void ShowProgress()
	{
		if (mSlider != null)
		{
			mSlider.value = mProgress;
		}
		if (mProgressLab != null)
		{
			mProgressLab.text = ((int)(mProgress * 100f)).ToString() + "%";
		}
	}
}
