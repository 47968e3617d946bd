using UnityEngine;

/// <summary>
/// The game camera's transitions: a fade to black when the player leaves a map (Out), a fade
/// back in on entering one (InMap), a short shake (ShakeOpen), and the map-loading picture shown
/// between maps.
/// </summary>
public class CameraEffect : MonoBehaviour
{
	/// <summary>Set to start the fade out; cleared when the screen is dark.</summary>
	public bool Out;
	/// <summary>Set to start a shake; cleared when the shake ends.</summary>
	public bool ShakeOpen;

	/// <summary>Full-screen black mask used for the fades.</summary>
	public UIWidget mMask;
	/// <summary>The picture shown while a map loads.</summary>
	public GameObject mMapLoading;

	/// <summary>Seconds a fade takes.</summary>
	public float mFadeTime = 0.5f;
	/// <summary>Seconds and distance of a shake.</summary>
	public float mShakeTime = 0.5f;
	public float mShakeRange = 6f;

	/// <summary>Darkness of the mask, from 0 (clear) to 1 (black).</summary>
	public float mDark;
	/// <summary>True while fading back in.</summary>
	public bool mIn;

	private float mShakeElapsed;
	private bool mShaking;
	private Vector3 mShakeOrigin;

	/// <summary>Fades the screen back in after a map change.</summary>
	public void InMap()
	{
		Out = false;
		mIn = true;
	}

	/// <summary>Removes the map-loading picture and clears the mask.</summary>
	public void DestroyMapLoading()
	{
		if (mMapLoading != null)
		{
			Destroy(mMapLoading);
			mMapLoading = null;
		}
		Out = false;
		mIn = false;
		mDark = 0f;
		ShowMask();
	}

	void Update()
	{
		if (Out)
		{
			mIn = false;
			mDark += Time.deltaTime / mFadeTime;
			if (mDark >= 1f)
			{
				mDark = 1f;
				Out = false;
			}
			ShowMask();
		}
		else if (mIn)
		{
			mDark -= Time.deltaTime / mFadeTime;
			if (mDark <= 0f)
			{
				mDark = 0f;
				mIn = false;
			}
			ShowMask();
		}

		if (ShakeOpen)
		{
			if (!mShaking)
			{
				mShaking = true;
				mShakeElapsed = 0f;
				mShakeOrigin = transform.localPosition;
			}
			mShakeElapsed += Time.deltaTime;
			if (mShakeElapsed >= mShakeTime)
			{
				transform.localPosition = mShakeOrigin;
				mShaking = false;
				ShakeOpen = false;
			}
			else
			{
				// The offset swings from side to side and dies down over the shake.
				float left = 1f - mShakeElapsed / mShakeTime;
				float swing = Mathf.Sin(mShakeElapsed * 60f) * mShakeRange * left;
				transform.localPosition = mShakeOrigin + new Vector3(swing, swing * 0.5f, 0f);
			}
		}
	}

	private void ShowMask()
	{
		if (mMask != null)
		{
			mMask.alpha = mDark;
			mMask.gameObject.SetActive(mDark > 0f);
		}
	}
}
