using UnityEngine;

/// <summary>
/// The combat-power change shown when the main character's power changes: the number counts from
/// the old value to the new one, stays a moment, then the object destroys itself. Setting
/// mRemove ends it at once (a newer change replaces it).
/// </summary>
public class PowerAnimation : MonoBehaviour
{
	/// <summary>Shows the counting value.</summary>
	public UILabel mPowerLab;
	/// <summary>Shows the difference, e.g. "+120".</summary>
	public UILabel mChangeLab;

	/// <summary>Seconds the count takes, and seconds the whole animation lasts.</summary>
	public float mCountTime = 1f;
	public float mShowTime = 2f;

	/// <summary>Set to remove this animation on the next frame.</summary>
	public bool mRemove;

	public int mOldPower;
	public int mNewPower;
	/// <summary>The value shown now.</summary>
	public int mShowPower;

	private float mElapsed;

	/// <summary>Starts counting from oldPower to newPower.</summary>
	public void Init(int oldPower, int newPower)
	{
		mOldPower = oldPower;
		mNewPower = newPower;
		mShowPower = oldPower;
		mElapsed = 0f;
		if (mChangeLab != null)
		{
			int change = newPower - oldPower;
			mChangeLab.text = (change > 0 ? "+" : string.Empty) + change.ToString();
		}
		ShowPower();
	}

	void Update()
	{
		if (mRemove)
		{
			Destroy(gameObject);
			return;
		}
		mElapsed += Time.deltaTime;
		float t = Mathf.Clamp01(mElapsed / mCountTime);
		mShowPower = mOldPower + (int)((mNewPower - mOldPower) * t);
		ShowPower();
		if (mElapsed >= mShowTime)
		{
			Destroy(gameObject);
		}
	}

	private void ShowPower()
	{
		if (mPowerLab != null)
		{
			mPowerLab.text = mShowPower.ToString();
		}
	}
}
