/*
 * Plays a one-shot UI effect in one of two modes, advancing in fixed real-time steps of mGap
 * seconds. LevelUp shows sprite frames named 1 to 8 and then destroys the object. AttribluteUp
 * fades mEffect in and out and hides the object after the third fade-out. Call AttribluteUpInit to
 * reset the counters and reactivate the object before replaying the fade.
 */
using System;
using UnityEngine;

public class MountLevelUp : MonoBehaviour {
    public enum Type
    {
        LevelUp,
        AttribluteUp,

    }
    public MountLevelUp.Type mAnimationType;
    private bool AttribluteUpStatus;
    private int AttribluteUpNum;
	private int mEffectKey = 1;

	public float mGap = 0.1f;

    public UISprite mEffect;

    private float mSp_time;
    private float mTick;
	
    public void AttribluteUpInit()
    {
        this.AttribluteUpStatus = false;
        this.AttribluteUpNum = 0;
        this.mTick = 0;
        this.mSp_time = 0;
        this.gameObject.SetActive(true);
    }
    void Update()
    {
        // Unscaled time keeps the effect at real-time speed when the game is slowed or paused.
        mSp_time += Time.unscaledDeltaTime;
        if (this.mAnimationType == Type.LevelUp)
        {

            // The loop runs once for every mGap step that has elapsed, so a slow frame catches up
            // by several steps instead of slowing the effect down.
            while (mTick < mSp_time)
            {
                mEffect.spriteName = mEffectKey.ToString();
                mEffect.MakePixelPerfect();
                mEffectKey++;

                // After frame "8" has been shown the key becomes 9 and the object is destroyed, so
                // frames 1 to 8 each appear once.
                if (mEffectKey > 8)
                {
                    UnityEngine.Object.Destroy(this.gameObject);
                }

                mTick += mGap;
            }
        }
        else if (this.mAnimationType == Type.AttribluteUp)
        {
            while (mTick < mSp_time)
            {
                // Alpha moves by 0.02 per step, so a full fade from 0 to 1 takes 50 steps, or 5
                // seconds at the default mGap of 0.1.
                if (!AttribluteUpStatus)
                {
                    mEffect.alpha += 0.02f;
                    if (mEffect.alpha >= 1.0f)
                    {
                        AttribluteUpStatus = true;
                        // Counted on reaching full alpha, so the check below ends the effect after
                        // the third complete fade-in and fade-out.
                        AttribluteUpNum++;
                    }
                }
                else
                {
                    mEffect.alpha -= 0.02f;
                    if (mEffect.alpha <= 0)
                    {
                        AttribluteUpStatus = false;
                        if (AttribluteUpNum >= 3)
                        {
                            mEffect.alpha = 0;
                            AttribluteUpStatus = false;
                            this.gameObject.SetActive(false);
                        }
                    }
                }
                mTick +=mGap;
            }
        }

    }
}
