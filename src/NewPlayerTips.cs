/*
 * Runs the opening tip panel. Awake loads the portrait and logo textures, places them relative to
 * the background, sizes the collider and fills the labels with the player's name and fixed texts.
 * Update cycles the XiaoGuo sprite through frames 1 to 5 every 0.1 seconds of real time. After
 * StartGame it fades the panel out and then sends msg_to_ui_communicationcancel once.
 */
using InterSource;
using InterMsg;

using UnityEngine;

public class NewPlayerTips : MonoBehaviour
{
    private int ShinePicState = 1;
      public UILabel mNameLabel;
      public UILabel mDesp;

      public UILabel mTips;
      public UISprite XiaoGuo;
      public UITexture mBG;
      public UITexture Nv;
      public UITexture mLogo;
      public BoxCollider mBgBoxCollider;

    private float mTime;
    private bool mIsQuit;

    private UIPanel mUiPanel;

    private void Awake()
    {
        this.Nv.mainTexture = Global.TextAssetToTexture("Women/nv_2");
        Nv.MakePixelPerfect();

        this.mBG.MakePixelPerfect();

        this.mLogo.mainTexture = Global.TextAssetToTexture("Logo/LOGO");
       
        this.mLogo.MakePixelPerfect();

        this.Nv.transform.localScale = new Vector3(0.8f,0.8f,1);

        if (config.SongShen)
        {
            this.Nv.transform.localPosition = Vector3.zero;
        }
        else
        {
            // Places the portrait relative to the background's left edge; for example, a 960-wide
            // background gives x = 230 - 480 = -250.
            this.Nv.transform.localPosition = new Vector3(230 - mBG.width / 2, 0, 0);
        }
        //因为这里的专场会影响右边的大小，所以先执行放大，然后在执行转场

        this.mLogo.transform.localScale = new Vector3(0.8f, 0.8f, 1); 
        // Sits 26 units below the background's top edge; for example, a height of 640 gives y =
        // 294.
        this.mLogo.transform.localPosition = new Vector3(0, mBG.height / 2f-26, 0);

        mUiPanel = this.GetComponent<UIPanel>();

        mBgBoxCollider.size = new Vector3(Screen.width * 4, Screen.height * 4, 1);
        this.mNameLabel.color = new Color(245f/255f,242f/255f,0/255f);
        this.mNameLabel.text = Global.mInterClient.mMainCharacter.mName;

        this.mDesp.color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
        this.mDesp.text = "千年的浩劫让人类被命运奴役，\n" +
                          "我一直在这里等待那位逆天改命的王者。\n\n" +
                          "你一定会在这块大陆上书写自己的历史！";

        this.mTips.color = new Color(0 / 255f, 255 / 255f, 0 / 255f);
        this.mTips.text = "点击地面 - 即可移动\n点击任务 - 开始剧情";


    }

    // Update is called once per frame
    void Update()
    {
        // Resetting to zero drops any overshoot, so the shine advances at most one frame per
        // Update even after a long pause.
        mTime += Time.unscaledDeltaTime;
        if (mTime >= 0.1f)
        {
            mTime = 0.0f;
            this.ShinePicState++;

            if (this.ShinePicState > 5)
            {
                this.ShinePicState = 1;
            }

            if (XiaoGuo != null)
            {
                this.XiaoGuo.spriteName = this.ShinePicState.ToString();
            }
        }

        if (mIsQuit)
        {
            if (mUiPanel != null)
            {
                // This fade uses scaled time, unlike the shine, so from full alpha it lasts about
                // one second at timeScale 1.
                this.mUiPanel.alpha -= Time.deltaTime;

                if (this.mUiPanel.alpha <= 0.0f)
                {
                    mUiPanel.alpha = 0;
                    // Clearing the flag makes the message below go out only once.
                    mIsQuit = false;
                    Msgparam mp = new Msgparam();
                    mp.msgType = (int)UIConfig.Messageall.msg_to_ui_communicationcancel;
                    Global.mUIReceive.SendMessage("uiToui", mp);
                }
            }
        }
    }

    public void StartGame()
    {
        // Sound is toggled before the fade starts; the panel itself is left in place with alpha 0.
        Global.OpenCloseSound();

        mIsQuit = true;     
    }
}
