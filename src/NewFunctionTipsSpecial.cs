/*
 * Shows a special popup for the "翅膀", "勋章" and "坐骑" functions and does nothing extra for other
 * names. Init sets the name and sample sprites, positions the title and covers the screen with a
 * collider. For two of the names it also loads an animation and starts a coroutine that draws it
 * frame by frame. It closes any open dialog and starts a looping pulse on mTips. DestroyTheEnd
 * releases the animations, clears the receiver's reference, resumes task fetching and removes the
 * popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NewFunctionTipsSpecial : MonoBehaviour
{
    public UISprite mName;
    public  Transform mRightBorder;
    #region Mount
    public  tk2dSprite mTargetSprite;
    #endregion
    public  UISprite mIcon;
    public  Transform mTitle;
    public  GameObject mTips;
    public  UISprite mExpSprite_1;
    public  UISprite mExpSprite_2;
    public Shader mShader;

    public  BoxCollider mCollider;

    public  Transform mLoading;

    private UIMsgReceive mUiMsgReceive;

    private string mTargetName;

    private InterSource.NetLoaderAnimation mLoader;
    private InterSource.DisplayAnim mAnim;

    private int mFrame = 1;

    private float mSp_time;

    private float mGap = 0.12f;
    private float mTick;

    #region init
    private static Dictionary<string, int> nm;
    private static Dictionary<string, int> nn;
    private static Dictionary<string, int> no;
    #endregion

    public void Init(string _name)
    {
        string anim = string.Empty;
        mLoader = DisplayMap.mAnimLoader;
        mTargetName = _name;
        SetTargetName();
        SetTargetExp();

        // At twice the screen size in each direction, the collider stays larger than the visible
        // screen.
        mCollider.size = new Vector3(Screen.width * 2, Screen.height * 2, 1);

        switch (_name)
        {
            case "翅膀":
                mIcon.spriteName = "chibang";
                mIcon.gameObject.SetActive(true);
                mIcon.MakePixelPerfect();
                mTitle.localPosition = new Vector3(-50, 0, 0);

                // The wing's animation is released again in DestroyTheEnd.
                mAnim = mLoader.LoadAnim("in/" + 310001, false);
                StartCoroutine(UpdateWing());

                break;
            case "勋章":
                mIcon.spriteName = "yjxunzhang";
                mIcon.gameObject.SetActive(true);
                mIcon.MakePixelPerfect();
                mTitle.localPosition = new Vector3(-125, 0, 0);
                break;
            case "坐骑":
                // The spinner stays visible until drawMount finds the animation's sprite
                // collection loaded.
                mLoading.gameObject.SetActive(true);
                anim = "mount/" + 1; //由于是写死的热血
                mAnim = mLoader.LoadAnim(anim, false);
                mTargetSprite.transform.localScale = new Vector3(100, 100, 1);
                mTitle.localPosition = new Vector3(-16, 0, 0);

                StartCoroutine(UpdateMount());
                break;
            default:
                break;

        }

        // The close message is sent only when one of the two dialog controllers is active.
        mUiMsgReceive = Global.mUIReceive.GetComponent<UIMsgReceive>();
        if (mUiMsgReceive._dialogController.gameObject.activeSelf || mUiMsgReceive._dialogControllerSpecial.gameObject.activeSelf) {
            InterSource.Msgparam mp = new InterSource.Msgparam();
            mp.msgType = (int)UIConfig.Messageall.msg_to_ui_TaskToSkillClose;
            mUiMsgReceive.uiToui(mp);
        }

        // The scale swings between its current value and 1.1 every 0.5 seconds in a ping-pong loop
        // that runs until OnDestroy stops it.
        iTween.ScaleTo(mTips, iTween.Hash(
                                        "scale", new Vector3(1.1f, 1.1f, 1),
                                        "time", 0.5f,
                                        "islocal", true,
                                        "EaseType", iTween.EaseType.linear,
                                        "LoopType", iTween.LoopType.pingPong));

    }

    void Update() {
        if (mLoading.gameObject.activeSelf) {
            // -360/45 is integer division, giving -8 degrees per frame, so the spin speed depends
            // on frame rate; at 60 frames per second that is 480 degrees per second.
            mLoading.Rotate(new Vector3(0, 0, -360/45));
	    }
    }

    void SetTargetName()
    {
        switch (mTargetName)
        {
            case "翅膀":
                mName.spriteName = "emozhiyi";
                mName.MakePixelPerfect();
                // The border sits 94 units beyond the name's width; for example, a 100-wide name
                // puts it at x = 194.
                mRightBorder.localPosition = new Vector3(55 + mName.width + 39, mRightBorder.localPosition.y, 0);
                break;
            case "勋章":
                mName.spriteName = "xunzhang";
                mName.MakePixelPerfect();
                mRightBorder.localPosition = new Vector3(55 + mName.width + 39, mRightBorder.localPosition.y, 0);
                break;
            case "坐骑":
                mName.spriteName = "xuebao";
                mName.MakePixelPerfect();
                mRightBorder.localPosition = new Vector3(55 + mName.width + 39, mRightBorder.localPosition.y, 0);
                break;
            default:
                break;
        }

    }

    void SetTargetExp()
    {
        switch (mTargetName)
        {
            case "翅膀":
                mExpSprite_1.spriteName = "chibang1";
                mExpSprite_2.spriteName = "chibang2";
                mExpSprite_1.MakePixelPerfect();
                mExpSprite_2.MakePixelPerfect();
                break;
            case "勋章":
                mExpSprite_1.spriteName = "xunzhang1";
                mExpSprite_2.spriteName = "xunzhang2";
                mExpSprite_1.MakePixelPerfect();
                mExpSprite_2.MakePixelPerfect();
                break;
            case "坐骑":
                mExpSprite_1.spriteName = "mount1";
                mExpSprite_2.spriteName = "mount2";
                mExpSprite_1.MakePixelPerfect();
                mExpSprite_2.MakePixelPerfect();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Both coroutines loop every frame for the life of the object and stop only when it is
    /// destroyed.
    /// </summary>
    IEnumerator UpdateMount()
    {
        while (true)
        {
            drawMount();
            yield return null;
        }
    }
    IEnumerator UpdateWing()
    {
        while (true)
        {
            drawWing();
            yield return null;   
        }
    }

    void drawWing()
    {
        mSp_time += Time.unscaledDeltaTime;
        // Uses the same fixed-step catch-up as MountLevelUp. mFrame starts at 1 and wraps after 3
        // to 0, so the frames run 1, 2, 3, 0, 1 and so on. Steps still elapse while the collection
        // is loading, so no backlog builds up.
        while (mTick < mSp_time)
        {
            if (mAnim != null)
            {
                tk2dSpriteCollectionData collection = mAnim.GetGameObject();

                if (collection != null)
                {
                    if (mTargetSprite.Collection != collection)
                    {
                        mLoading.gameObject.SetActive(false);
                    }

                    mTargetSprite.SetSprite(collection, mFrame.ToString());

                    mFrame++;
                    if (mFrame > 3)
                    {
                        mFrame = 0;
                    }
                }
                collection = null;
            }

            mTick += mGap;
        }
    }

    void drawMount()
    {
        mSp_time += Time.unscaledDeltaTime;
        while (mTick < mSp_time)
        {
            if (mAnim != null)
            {
                tk2dSpriteCollectionData collection = mAnim.GetGameObject();

                if (collection != null)
                {
                    if (mTargetSprite.Collection != collection)
                    {
                        // The collection is assigned only once, when it first differs, and later
                        // frames are chosen by name alone.
                        mTargetSprite.Collection = collection;
                        mLoading.gameObject.SetActive(false);
                    }

                    mTargetSprite.SetSprite(mFrame.ToString());

                    int px = mAnim.mVDD.getPX(mFrame);
                    int py = mAnim.mVDD.getPy(mFrame);

                    // ox works out to px and oy to py. For example, px 10 and py -5 place the
                    // sprite at (110, -73).
                    int ox = 24 - (24 - px);
                    int oy = 16 - (16 - py);
                    mTargetSprite.gameObject.transform.localPosition = new Vector3(100 + ox, -68 + oy, -0.002f);

                    mFrame++;
                    if (mFrame > 3)
                    {
                        mFrame = 0;
                    }
                }
                collection = null;
            }
            mTick += mGap;
        }
    }

    /// <summary>
    /// The mount animation is always released. The wing animation is released only when
    /// FunPreNotice.isWingNotice() is false. Destroy takes effect at the end of the frame, so the
    /// final panel call still runs.
    /// </summary>
    public void DestroyTheEnd()
    {
        mUiMsgReceive.mNewFunctionTipsSpecial = null;
        if (DisplayMap.mIsDoingTask) {
            mUiMsgReceive._xmlDataParse.StartToGetTask();
        }

        mLoader.DestroyedAnim("mount/" + 1); //由于是写死的热血，所以释放的时候不用判定
        if (!FunPreNotice.isWingNotice())
        {
            mLoader.DestroyedAnim("in/" + 310001);
        }
        Destroy(gameObject);
        mUiMsgReceive._ChatMessage.ShowItemChangePanel();
    }

    /// <summary>
    /// Stops the pulse started in Init so it ends with the popup.
    /// </summary>
    void OnDestroy() {
        iTween.Stop(mTips);
    }

  
}
