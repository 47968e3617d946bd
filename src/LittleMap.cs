/*
 * Drives a panel of UI widgets: a local clock, a battery gauge, player coordinates, four numbered
 * badges on activity buttons, and three countdowns (offline, SiHuo and online) that tick once per
 * real second. Init must be called first to clear badges and counters and to start the battery
 * coroutine. Update then ticks the countdowns on unscaled time and refreshes coordinates, clock
 * and grid visibility every 0.2 seconds. SetActivityParam recomputes the badge numbers from the
 * shared dispose-flag, activity-count and enabled-window tables, and Update calls it again when
 * the online countdown reaches zero. Button handlers open other panels by posting Msgparam
 * messages through the UI receivers instead of touching those panels directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using InterMsg;
using UnityEngine;
using InterSource;

/// <summary>
/// The public widget fields are dereferenced without null checks in Init, Update and the handlers,
/// so each one must be assigned before those run.
/// </summary>
public class LittleMap : MonoBehaviour
{
    /// <summary>
    /// 计时数
    /// </summary>
    public static int OffDeadTime = 0;
    /// <summary>
    /// 电量
    /// </summary>
    private float BPower = 1f;
    /// <summary>
    /// Found by GameObject name in Start, and again in Init if still null; GameObject.Find returns
    /// null when no active object has that name, and the chained GetComponent call then fails.
    /// </summary>
    private Recieve m_recieve;
    /// <summary>
    /// 本地时间
    /// </summary>
    public UILabel LocalTime;
    /// <summary>
    /// 电量百分比
    /// </summary>
    public UISlider BatteryPower;
    /// <summary>
    /// 电量最底层背景
    /// </summary>
    public UISprite BatteryFull;
    /// <summary>
    /// 游戏摄像机
    /// </summary>
    public Transform GameCamera;
    /// <summary>
    /// 底层图
    /// </summary>
    public Transform Frame;
    /// <summary>
    /// 坐标_Label
    /// </summary>
    public UILabel Label_Coordinate;
    /// <summary>
    /// 地图名称_Label
    /// </summary>
    public UILabel Label_MapName;
    /// <summary>
    /// Message hub used both to post uiToui messages and as the source of the mDisposeFlag and
    /// mActivityNum tables read by SetActivityParam.
    /// </summary>
    public UIMsgReceive _UiMsgReceive;
    /// <summary>
    /// 收起 展开   button背景图
    /// </summary>
    public UISprite packUpButtonBg;
    /// <summary>
    /// 左、右横板button背景图
    /// </summary>
    public UISprite HibeOtherButtonBg;
    /// <summary>
    /// Slid by PickUpMapPanel between local position zero and local x 570.
    /// </summary>
    public GameObject mMapPanel;
    private int packUpStatus = 0;
    public bool PanelStatus;
    private int HibeOtherStatus = 0;
    /// <summary>
    /// 福利数字Label
    /// </summary>
    public UILabel Label_DisposeFlagNum_FuLi;
    /// <summary>
    /// 特效_福利
    /// </summary>
    public GameObject VipButtonEffectObj_FuLi;
    /// <summary>
    /// 特效2_福利
    /// </summary>
    public GameObject VipButtonEffectT_FuLi;
    /// <summary>
    /// 活动数字Label
    /// </summary>
    public UILabel Label_DisposeFlagNum_HuoDong;
    /// <summary>
    /// 特效_活动
    /// </summary>
    public GameObject VipButtonEffectObj_HuoDong;
    /// <summary>
    /// 特效2_活动
    /// </summary>
    public GameObject VipButtonEffectT_HuoDong;
    /// <summary>
    /// 礼包数字Label
    /// </summary>
    public UILabel Label_DisposeFlagNum_LiBao;
    /// <summary>
    /// 特效_礼包
    /// </summary>
    public GameObject VipButtonEffectObj_LiBao;
    /// <summary>
    /// 特效2_礼包
    /// </summary>
    public GameObject VipButtonEffectT_LiBao;
    /// <summary>
    /// 充值数字Label
    /// </summary>
    public UILabel Label_DisposeFlagNum_ChongZhi;
    /// <summary>
    /// 特效_充值
    /// </summary>
    public GameObject VipButtonEffectObj_ChongZhi;
    /// <summary>
    /// 特效2_充值
    /// </summary>
    public GameObject VipButtonEffectT_ChongZhi;


    // 在线
    private int OnlineTimeDelay;

    /// <summary>
    /// Real seconds gathered toward the online countdown; only its whole part is subtracted from
    /// OnlineTimeDelay.
    /// </summary>
    private float Counttime;

    /// <summary>
    /// Separate accumulator that triggers one subtraction each time it passes one second, then
    /// drops by one.
    /// </summary>
    private float Dealtime;

    /// <summary>
    /// Colour index for the online label, advanced by SetOnlineTime and wrapped from above 6 back
    /// to 0.
    /// </summary>
    public int mOnlineTimeColor;

    public UILabel mOnlineLabel;

    /// <summary>
    /// Shown by SetOnlineTime while the online countdown runs, and hidden when it reaches zero and
    /// by Init.
    /// </summary>
    public GameObject mOnlineTimeObj;

    /// <summary>
    /// Hidden whenever there is no map target; the boss check in Update runs only while it is
    /// active.
    /// </summary>
    public GameObject mLeaveButton;

    /// <summary>
    /// Confirmation shown by ClickLeaveButton and hidden by CancelTips, which SureLeaveFB also
    /// calls.
    /// </summary>
    public GameObject mLeaveTips;

    /// <summary>
    /// While true, Update shows mActivityLittleGrid unless another player's view is open or a
    /// new-function tip is queued; OtherActivity and RemoveAllOtherActivity reset it to false.
    /// </summary>
    private bool ActivityDay;

    /// <summary>
    /// While true, Update shows chaozhilibao only when neither the offline nor the SiHuo button is
    /// active.
    /// </summary>
    private bool chaozhilibaoSet;

    public GameObject chaozhilibao;

    public GameObject shouchonglibao;

    /// <summary>
    /// Fraction of a second carried between frames for the offline countdown, so no time is lost
    /// when a frame is longer or shorter than one second.
    /// </summary>
    private float OffDeadLocalTime;

    /// <summary>
    /// 离线倒计时Button的显示状态 当离线倒计时归0时，此变量为true，
    /// </summary>
    public bool OffTimeOutClose;

    /// <summary>
    /// Its activeSelf decides which OffTime message Update sends; this class only deactivates it,
    /// in Init.
    /// </summary>
    public GameObject OffTimeButton;

    public UILabel OffTimeLabel;

    /// <summary>
    /// Colour index for the offline label, cycled by SetOffLineTime.
    /// </summary>
    private int OffLabelColor;

    /// <summary>
    /// Shown by SetActivityParam once an online countdown has run out, hidden while one is still
    /// pending.
    /// </summary>
    public GameObject mOnlineButton;

    /// <summary>
    /// Update moves this from 1 to 2 the first frame the offline countdown is not running, so the
    /// "marketer" IconTalk is sent once per value of 1; Init resets it to 0.
    /// </summary>
    public int mGetSiHuo;

    public int mGetSiHuoNum;

    /// <summary>
    /// Fractional-second carry for the SiHuo countdown.
    /// </summary>
    private float mSiHuoLocalTime;

    public GameObject SiHuoButton;

    /// <summary>
    /// SiHuo countdown in whole seconds, set by SetSiHuoButton; while above zero the SiHuo button
    /// is shown and the LiBao badge counts one more.
    /// </summary>
    public int mSiHuoTime;

    public UILabel mSiHuoTimeLabel;

    private int mSiHuoLabelColor;

    /// <summary>
    /// Repositioned whenever a button inside it may have changed visibility, so the visible buttons
    /// close up.
    /// </summary>
    public UIGrid mActivityGrid;

    public UIGrid mActivityLittleGrid;

    public GameObject mShenQiShenJiaButton;

    public GameObject mZhongJiJiNengButton;

    /// <summary>
    /// 开服优礼Button
    /// </summary>
    public GameObject mKaiFuYouLiButton;

    /// <summary>
    /// Real seconds since the last 0.2-second refresh; it is reset to zero rather than reduced, so
    /// refreshes come at least 0.2 s apart.
    /// </summary>
    private float mUpdateTime;

    /// <summary>
    /// 用来对时间进行延时处理
    /// </summary>
    private int mTimeUpdateFlag;

    public GameObject PickUpButton;


    /// <summary>
    /// Seconds since the last boss check; Update checks every 5 s.
    /// </summary>
    private float CheckMapTime;


    /// <summary>
    /// Enables the boss check in Update; Start clears it and the check clears it again once it
    /// fires.
    /// </summary>
    public bool StartCheckMap;


    private static Dictionary<string, int> qb;

    /// <summary>
    /// Last coordinates written to Label_Coordinate, so the label is rebuilt only when the target
    /// moves.
    /// </summary>
    int[] mOldCoordinate = new int [2];


    /// <summary>
    /// True while the panel is at local zero; flipped only in SetPickUpButton, after the slide
    /// tween completes.
    /// </summary>
    public bool ShowRightTop = true;

    private void Start()
    {
        StartCheckMap = false;

        // The lookup is repeated in Init in case Init runs before Start.
        m_recieve = GameObject.Find("AF_Recieve").GetComponent<Recieve>();
    }

    /// <summary>
    /// Reads the battery level every 120 real seconds for as long as the coroutine lives. The value
    /// is compared with 0.2 and fed straight into the slider, so it is treated as a 0 to 1
    /// fraction. At 0.2 or below the background sprite switches to the low-battery image.
    /// </summary>
    private IEnumerator UpdateBattery()
    {
        while (true)
        {
            this.BPower = SDKApi.getBatteryPercent();
            if (this.BPower <= 0.2f)
            {
                this.BatteryFull.spriteName = "dianliang1";
            }
            else
            {
                this.BatteryFull.spriteName = "dianliang";
            }
            this.BatteryPower.sliderValue = this.BPower;
            yield return new WaitForSeconds(120f);
        }
    }


    /// <summary>
    /// Resets all four badges, hides the offline, SiHuo and online countdown widgets, and zeroes
    /// their counters. Because OffDeadTime is static, this also clears the offline countdown for
    /// any other instance.
    /// </summary>
    public void Init()
    {
        this.VipButtonEffectT_HuoDong.SetActive(false);
        this.VipButtonEffectObj_HuoDong.SetActive(false);
        this.VipButtonEffectObj_LiBao.SetActive(false);
        this.VipButtonEffectT_LiBao.SetActive(false);
        this.VipButtonEffectObj_FuLi.SetActive(false);
        this.VipButtonEffectT_FuLi.SetActive(false);
        this.VipButtonEffectObj_ChongZhi.SetActive(false);
        this.VipButtonEffectT_ChongZhi.SetActive(false);
        this.Label_DisposeFlagNum_FuLi.text = string.Empty;
        this.Label_DisposeFlagNum_HuoDong.text = string.Empty;
        this.Label_DisposeFlagNum_LiBao.text = string.Empty;
        this.Label_DisposeFlagNum_ChongZhi.text = string.Empty;

        this.OffTimeButton.SetActive(false);
        this.OffTimeOutClose = false;

        this.SiHuoButton.SetActive(false);
        this.mGetSiHuoNum = 0;
        this.mSiHuoTime = 0;
        this.mGetSiHuo = 0;

        LittleMap.OffDeadTime = 0;

        this.mOnlineTimeObj.SetActive(false);
        if (this.m_recieve == null)
        {
            this.m_recieve = GameObject.Find("AF_Recieve").GetComponent<Recieve>();
        }
        // Unity's string overload of StopCoroutine stops only coroutines started by name, so
        // starting it by name here keeps repeated Init calls from stacking battery loops.
        StopCoroutine("UpdateBattery");
        StartCoroutine("UpdateBattery");
    }


    /// <summary>
    /// Recomputes the four badge counts and the online button state. Each enabled activity flag
    /// adds its count to one group. Pending mail adds to HuoDong, a running SiHuo countdown adds
    /// one to LiBao, and a running offline countdown adds one to FuLi. A positive total shows the
    /// badge number and both effect objects; zero clears them.
    /// </summary>
    public void SetActivityParam()
    {
        long nowSeconds = 0L;
        int fuLiCount = 0;
        int huoDongCount = 0;
        int liBaoCount = 0;
        int chongZhiCount = 0;
        // With no dispose-flag table, only the online delay is refreshed and every badge is
        // cleared. If the countdown table is also null, the badges are left as they were.
        if (this._UiMsgReceive.mDisposeFlag == null)
        {
            if (Global.mInterClient.mCountDownTime != null)
            {
                // Ticks are 100 ns units since year 1, so dividing by 10,000,000 gives whole UTC
                // seconds on that scale; NowTime is compared with it directly, so it must use the
                // same scale.
                nowSeconds = DateTime.Now.ToUniversalTime().Ticks / 10000000L;
                lock (Global.mInterClient.mCountDownTime)
                {
                    foreach (object countDownItem in Global.mInterClient.mCountDownTime.Values)
                    {
                        Dictionary<object, object> countDown = countDownItem as Dictionary<object, object>;
                        if (countDown != null)
                        {
                            // The unboxing casts need NowTime boxed as long and delay boxed as
                            // int, or they throw. Example: now 1000, NowTime 900, delay 300 gives
                            // -200, so the online countdown is set to 200 s.
                            long mTimeInterval = nowSeconds - ((long)countDown["NowTime"] + (int)countDown["delay"]);
                            if (mTimeInterval < 0L)
                            {
                                this.OnlineTimeDelay = (int)(-mTimeInterval);
                            }
                        }
                    }
                }
                this.Label_DisposeFlagNum_HuoDong.text = string.Empty;
                this.VipButtonEffectT_HuoDong.SetActive(false);
                this.VipButtonEffectObj_HuoDong.SetActive(false);
                this.Label_DisposeFlagNum_LiBao.text = string.Empty;
                this.VipButtonEffectT_LiBao.SetActive(false);
                this.VipButtonEffectObj_LiBao.SetActive(false);
                this.Label_DisposeFlagNum_FuLi.text = string.Empty;
                this.VipButtonEffectObj_FuLi.SetActive(false);
                this.VipButtonEffectT_FuLi.SetActive(false);
                this.Label_DisposeFlagNum_ChongZhi.text = string.Empty;
                this.VipButtonEffectObj_ChongZhi.SetActive(false);
                this.VipButtonEffectT_ChongZhi.SetActive(false);
            }
            return;
        }
        // Each case group feeds one badge: liBaoCount goes to LiBao, huoDongCount to HuoDong,
        // fuLiCount to FuLi and chongZhiCount to ChongZhi. A flag counts only if its window id is
        // in the enabled list and has an entry in mActivityNum. An id listed twice is added twice.
        foreach (int mFlagKey in this._UiMsgReceive.mDisposeFlag.Keys)
        {
            // Flag keys outside these four groups are ignored. 112 is also the window id that
            // enables the online button below.
            switch (mFlagKey)
            {
                case 119:
                case 120:
                case 121:
                case 123:
                case 136:
                    // The enabled-window table is read under a lock on the shared object. The
                    // flag's count is added once for each list entry equal to it. Example: flag
                    // 121, list [121, 130], mActivityNum[121] = 2, so liBaoCount grows by 2.
                    lock (Global.mInterClient.mEnable_Window)
                    {
                        if (Global.mInterClient.mEnable_Window.ContainsKey("windownid"))
                        {
                            List<int> mWindowList = Global.mInterClient.mEnable_Window["windownid"] as List<int>;
                            for (int i = 0; i < mWindowList.Count; i++)
                            {
                                int windowId = mWindowList[i];
                                if (windowId == mFlagKey && this._UiMsgReceive.mActivityNum.ContainsKey(windowId))
                                {
                                    liBaoCount += this._UiMsgReceive.mActivityNum[windowId];
                                }
                            }
                        }
                    }
                    break;
                case 139:
                case 147:
                case 201:///大奖
                    lock (Global.mInterClient.mEnable_Window)
                    {
                        if (Global.mInterClient.mEnable_Window.ContainsKey("windownid"))
                        {
                            List<int> mWindowList = Global.mInterClient.mEnable_Window["windownid"] as List<int>;
                            for (int i = 0; i < mWindowList.Count; i++)
                            {
                                int windowId = mWindowList[i];
                                if (windowId == mFlagKey && this._UiMsgReceive.mActivityNum.ContainsKey(windowId))
                                {
                                    huoDongCount += this._UiMsgReceive.mActivityNum[windowId];
                                }
                            }
                        }
                    }
                    break;
                case 112:
                case 141:
                case 142:
                case 143:
                case 144:
                case 148:
                    lock (Global.mInterClient.mEnable_Window)
                    {
                        if (Global.mInterClient.mEnable_Window.ContainsKey("windownid"))
                        {
                            List<int> mWindowList = Global.mInterClient.mEnable_Window["windownid"] as List<int>;
                            for (int i = 0; i < mWindowList.Count; i++)
                            {
                                int windowId = mWindowList[i];
                                if (windowId == mFlagKey && this._UiMsgReceive.mActivityNum.ContainsKey(windowId))
                                {
                                    fuLiCount += this._UiMsgReceive.mActivityNum[windowId];
                                }
                            }
                        }
                    }
                    break;
                case 126:
                case 135:
                case 140:
                case 145:
                case 146:
                    lock (Global.mInterClient.mEnable_Window)
                    {
                        if (Global.mInterClient.mEnable_Window.ContainsKey("windownid"))
                        {
                            List<int> mWindowList = Global.mInterClient.mEnable_Window["windownid"] as List<int>;
                            for (int i = 0; i < mWindowList.Count; i++)
                            {
                                int windowId = mWindowList[i];
                                if (windowId == mFlagKey && this._UiMsgReceive.mActivityNum.ContainsKey(windowId))
                                {
                                    chongZhiCount += this._UiMsgReceive.mActivityNum[windowId];
                                }
                            }
                        }
                    }
                    break;
            }
        }
        // The online button is considered only when window 112 is in the enabled list.
        bool onlineEnabled = false;
        lock (Global.mInterClient.mEnable_Window)//在线有礼
        {
            if (Global.mInterClient.mEnable_Window.ContainsKey("windownid"))
            {
                List<int> mWindowList = Global.mInterClient.mEnable_Window["windownid"] as List<int>;
                for (int i = 0; i < mWindowList.Count; i++)
                {
                    int windowId = mWindowList[i];
                    if (windowId == 112)
                    {
                        onlineEnabled = true;
                    }
                }
            }
        }
        if (onlineEnabled && Global.mInterClient.mCountDownTime != null)
        {
            nowSeconds = DateTime.Now.ToUniversalTime().Ticks / 10000000L;
            lock (Global.mInterClient.mCountDownTime)
            {
                // Each countdown entry sets the button on its own, so with several entries the
                // last one enumerated decides. Example: now 1000, NowTime 900, delay 50 gives 50,
                // which is at least 0, so the button is shown.
                foreach (object countDownItem in Global.mInterClient.mCountDownTime.Values)
                {
                    Dictionary<object, object> countDown = countDownItem as Dictionary<object, object>;
                    if (countDown != null)
                    {
                        long mTimeInterval = nowSeconds - ((long)countDown["NowTime"] + (int)countDown["delay"]);
                        if (mTimeInterval >= 0L)
                        {
                            this.mOnlineButton.SetActive(true);
                            this.mActivityGrid.Reposition();
                        }
                        else
                        {
                            this.OnlineTimeDelay = (int)(-mTimeInterval);
                            this.mOnlineButton.SetActive(false);
                            this.mActivityGrid.Reposition();
                        }
                    }
                }
            }
        }
        else
        {
            this.mOnlineButton.SetActive(false);
            this.mActivityGrid.Reposition();
        }
        // The grid is deactivated after the repositioning above.
        this.mActivityGrid.gameObject.SetActive(false);
        // Pending mail adds to the HuoDong badge. TryParse leaves 0 for text that is not a number,
        // and that case adds nothing.
        if (this._UiMsgReceive.Rotary._LeftTopController.mEmailNumLab != null && !string.IsNullOrEmpty(this._UiMsgReceive.Rotary._LeftTopController.mEmailNumLab.text))
        {
            int mEmailCount = 0;
            int.TryParse(this._UiMsgReceive.Rotary._LeftTopController.mEmailNumLab.text, out mEmailCount);
            if (mEmailCount > 0)
            {
                huoDongCount += mEmailCount;
            }
        }
        if (this.mSiHuoTime > 0)
        {
            liBaoCount++;
        }

        if (OffDeadTime > 0)
        {
            fuLiCount++;
        }
        // FuLi, HuoDong, LiBao and ChongZhi each follow the same rule: a positive count shows the
        // number and both effects, otherwise the label is emptied and both effects are hidden.
        if (fuLiCount > 0)
        {
            this.VipButtonEffectT_FuLi.SetActive(true);
            this.VipButtonEffectObj_FuLi.SetActive(true);
            this.Label_DisposeFlagNum_FuLi.text = fuLiCount.ToString();
        }
        else
        {
            this.VipButtonEffectObj_FuLi.SetActive(false);
            this.VipButtonEffectT_FuLi.SetActive(false);
            this.Label_DisposeFlagNum_FuLi.text = string.Empty;
        }
        if (huoDongCount > 0)
        {
            this.VipButtonEffectT_HuoDong.SetActive(true);
            this.VipButtonEffectObj_HuoDong.SetActive(true);
            this.Label_DisposeFlagNum_HuoDong.text = huoDongCount.ToString();
        }
        else
        {
            this.Label_DisposeFlagNum_HuoDong.text = string.Empty;
            this.VipButtonEffectT_HuoDong.SetActive(false);
            this.VipButtonEffectObj_HuoDong.SetActive(false);
        }
        if (liBaoCount > 0)
        {
            this.VipButtonEffectObj_LiBao.SetActive(true);
            this.VipButtonEffectT_LiBao.SetActive(true);
            this.Label_DisposeFlagNum_LiBao.text = liBaoCount.ToString();
        }
        else
        {
            this.VipButtonEffectObj_LiBao.SetActive(false);
            this.VipButtonEffectT_LiBao.SetActive(false);
            this.Label_DisposeFlagNum_LiBao.text = string.Empty;
        }
        if (chongZhiCount > 0)
        {
            this.VipButtonEffectObj_ChongZhi.SetActive(true);
            this.VipButtonEffectT_ChongZhi.SetActive(true);
            this.Label_DisposeFlagNum_ChongZhi.text = chongZhiCount.ToString();
        }
        else
        {
            this.VipButtonEffectObj_ChongZhi.SetActive(false);
            this.VipButtonEffectT_ChongZhi.SetActive(false);
            this.Label_DisposeFlagNum_ChongZhi.text = string.Empty;
        }
    }
    /// <summary>
    /// 更新时间
    /// </summary>
    private void Update()
    {
        // Set by any step that may have shown or hidden a button in mActivityGrid; the grid is
        // repositioned once at the end of the frame.
        bool mUpdatedFlag = false;
        // The offline countdown runs only while OffDeadTime is positive and the player has not
        // closed it through OpenOffLine.
        if (LittleMap.OffDeadTime > 0 && !this.OffTimeOutClose)
        {
            // Unscaled time makes the countdowns follow real time even when the game is slowed,
            // sped up or paused.
            this.OffDeadLocalTime += Time.unscaledDeltaTime;
            // At most one second is taken per frame; a longer frame leaves the rest in
            // OffDeadLocalTime for later frames.
            if (this.OffDeadLocalTime >= 1f && LittleMap.OffDeadTime > 0)
            {
                this.OffDeadLocalTime -= 1f;
                LittleMap.OffDeadTime -= 1;
                this.SetOffLineTime();
            }
            // While the offline button is inactive, a request to add OffTime to the left activity
            // list is posted on every frame of the countdown.
            if (!this.OffTimeButton.activeSelf)
            {
                mUpdatedFlag = true;
                Dictionary<string, bool> mActivityEventParam = new Dictionary<string, bool>();
                mActivityEventParam.Add("OffTime", true);
                Msgparam mMsg = new Msgparam();
                mMsg.msgType = UIMsgType.SETLEFTACTIVITYLIST;
                mMsg.param = mActivityEventParam;
                this._UiMsgReceive.uiToui(mMsg);
            }
        }
        else
        {
            // Runs on every frame when the offline countdown is not running; the 1 to 2 step
            // limits the IconTalk to one send.
            if (this.mGetSiHuo == 1)
            {
                this.mGetSiHuo = 2;

                Global.mInterClient.IconTalk("marketer", string.Empty, "init");
            }
            // When the countdown is over or closed but the button is still active, a removal
            // request is posted each frame until the button goes inactive.
            if (this.OffTimeButton.activeSelf)
            {
                Dictionary<string, bool> mActivityEventParam = new Dictionary<string, bool>();
                mActivityEventParam.Add("OffTime", false);
                Msgparam mMsg = new Msgparam();
                mMsg.msgType = UIMsgType.SETLEFTACTIVITYLIST;
                mMsg.param = mActivityEventParam;
                this._UiMsgReceive.uiToui(mMsg);
            }
        }
        // SiHuo countdown: one second is taken per full second of real time and the label is
        // redrawn. The button stays shown while time remains and is hidden at zero.
        if (this.mSiHuoTime > 0)
        {
            this.mSiHuoLocalTime += Time.unscaledDeltaTime;
            if (this.mSiHuoLocalTime >= 1f)
            {
                this.mSiHuoLocalTime -= 1f;
                this.mSiHuoTime -= 1;
                this.SetSiHuoTime();
            }
            mUpdatedFlag = true;
            if (!this.SiHuoButton.activeSelf)
            {
                this.SiHuoButton.SetActive(true);
            }
        }
        else if (this.SiHuoButton.activeSelf)
        {
            this.SiHuoButton.SetActive(false);
        }
        // Online countdown. Example: Counttime 1.03 and Dealtime 1.03 subtract 1 from the delay
        // and leave both at 0.03.
        if (this.OnlineTimeDelay > 0)
        {
            this.Counttime += Time.unscaledDeltaTime;
            this.Dealtime += Time.unscaledDeltaTime;
            if (this.Dealtime > 1f)
            {
                this.OnlineTimeDelay -= (int)this.Counttime;
                this.Dealtime -= 1f;
                this.Counttime -= 1f;
                // When the delay reaches zero the timer widget is hidden and SetActivityParam runs
                // again, which shows the online button once the server countdown has passed.
                if (this.OnlineTimeDelay <= 0)
                {
                    if (this.mOnlineTimeObj.activeSelf)
                    {
                        this.mOnlineTimeObj.SetActive(false);
                    }
                    this.SetActivityParam();
                }
                else
                {
                    this.SetOnlineTime();
                }
            }
        }
        this.mUpdateTime += Time.unscaledDeltaTime;
        if (this.mUpdateTime > 0.2f)
        {
            this.mUpdateTime = 0f;
            // DisplayMap.mTarget is the position source; without it the coordinate and map-name
            // labels are cleared and the leave button is hidden.
            if (DisplayMap.mTarget != null)
            {
                if (mOldCoordinate[0] != DisplayMap.mTarget.mLogicPositionX ||
                    mOldCoordinate[1] != DisplayMap.mTarget.mLogicPositionY)
                {
                    mOldCoordinate[0] = DisplayMap.mTarget.mLogicPositionX;
                    mOldCoordinate[1] = DisplayMap.mTarget.mLogicPositionY;
                    this.Label_Coordinate.text = mOldCoordinate[0] + "," + mOldCoordinate[1];
                }
            }
            else
            {
                this.Label_Coordinate.text = string.Empty;
                this.Label_MapName.text = string.Empty;
                this.mLeaveButton.SetActive(false);
                // A target that comes back at the same place writes its coordinates again.
                mOldCoordinate[0] = -1;
            }
            // chaozhilibao yields to the offline and SiHuo buttons, which share space with it in
            // the grid.
            if (this.chaozhilibaoSet)
            {
                if (!this.OffTimeButton.activeSelf && !this.SiHuoButton.activeSelf)
                {
                    this.chaozhilibao.SetActive(true);
                }
                else
                {
                    this.chaozhilibao.SetActive(false);
                }
                mUpdatedFlag = true;
            }
            else if (this.chaozhilibao.activeSelf)
            {
                this.chaozhilibao.SetActive(false);
                mUpdatedFlag = true;
            }
            if (this.ActivityDay)
            {
                // The little grid is hidden while OtherPlayerStat is playerSelf or new-function
                // tips are queued, and shown otherwise, while ActivityDay holds.
                if (OtherPlayerStatus.OtherPlayerStat == type_other.playerSelf || this._UiMsgReceive.mShortcutBar.NewFunctionTip.buffer.Count > 0)
                {
                    if (this.mActivityLittleGrid.gameObject.activeSelf)
                    {
                        this.mActivityLittleGrid.gameObject.SetActive(false);
                    }
                }
                else if (!this.mActivityLittleGrid.gameObject.activeSelf)
                {
                    this.mActivityLittleGrid.gameObject.SetActive(true);
                }
            }
            else if (this.mActivityLittleGrid.gameObject.activeSelf)
            {
                this.mActivityLittleGrid.gameObject.SetActive(false);
            }
            // Every fifth 0.2-second refresh, about once a second, the clock is rewritten as
            // zero-padded HH:MM, for example 9:05 as "09:05".
            this.mTimeUpdateFlag++;
            if (this.mTimeUpdateFlag >= 5)
            {
                string hour = (DateTime.Now.Hour > 9) ? DateTime.Now.Hour.ToString() : ("0" + DateTime.Now.Hour);
                string min = (DateTime.Now.Minute > 9) ? DateTime.Now.Minute.ToString() : ("0" + DateTime.Now.Minute);
                this.LocalTime.text = hour + ":" + min;
                this.mTimeUpdateFlag = 0;
            }
        }
        if (mUpdatedFlag)
        {
            this.mActivityGrid.Reposition();
        }
        // In maps whose id contains "hghy", while the leave button is shown, the ghosts are
        // scanned every 5 s. When none has mType 502 the check stops and a LeaveFB guild tip is
        // requested.
        if (this.StartCheckMap)
        {
            if (Global.mInterClient.mMap.mMap_ID.Contains("hghy"))
            {
                if (this.mLeaveButton.activeSelf)
                {
                    this.CheckMapTime += Time.unscaledDeltaTime;
                    if (this.CheckMapTime > 5f)
                    {
                        this.CheckMapTime = 0f;
                        bool mBossExist = false;
                        // The ghost table is enumerated under a lock on the shared object; the
                        // scan stops at the first match.
                        lock (Global.mInterClient.mMap.mGhosts)
                        {
                            foreach (InterGhost g in Global.mInterClient.mMap.mGhosts.Values)
                            {
                                if (g.mType == 502)
                                {
                                    mBossExist = true;
                                    break;
                                }
                            }
                        }
                        if (!mBossExist)
                        {
                            // Cleared before sending, so the tip is requested only once until
                            // StartCheckMap is set again.
                            this.StartCheckMap = false;

                            Msgparam mMsg = new Msgparam();
                            mMsg.msgType = UIMsgType.SHOWGUILDTIPS;
                            mMsg.param = "LeaveFB";
                            Global.mUIReceive.SendMessage("uiToui", mMsg);

                        }
                    }
                }
            }
        }
    }



    /// <summary>
    /// 倒计时
    /// </summary>
    private void SetOffLineTime()
    {
        // Formats OffDeadTime as MM:SS. Example: 125 gives minutes 2 and seconds 5, so "02:05".
        // Minutes are padded only below 10, so 6000 gives "100:00".
        int mMinute = 0;
        int mSecond = 0;
        string minStr = string.Empty;
        string secStr = string.Empty;
        if (LittleMap.OffDeadTime < 60)
        {
            mMinute = 0;
            minStr = "00";
        }
        else
        {
            mMinute = LittleMap.OffDeadTime / 60;
            minStr = ((mMinute > 9) ? mMinute.ToString() : ("0" + mMinute));
        }
        mSecond = LittleMap.OffDeadTime - mMinute * 60;
        secStr = ((mSecond > 9) ? mSecond.ToString() : ("0" + mSecond));
        this.OffTimeLabel.text = minStr + ":" + secStr;
        // The colour index advances on each call, that is once per counted second, and wraps from
        // 6 back to 0, so the label cycles through seven colours.
        this.OffLabelColor++;
        this.OffLabelColor = ((this.OffLabelColor > 6) ? 0 : this.OffLabelColor);
        switch (this.OffLabelColor)
        {
            case 0:
                this.OffTimeLabel.color = new Color(255f, 0f, 0f);
                break;
            case 1:
                this.OffTimeLabel.color = new Color(255f, 102f, 0f);
                break;
            case 2:
                this.OffTimeLabel.color = new Color(12f, 0f, 255f);
                break;
            case 3:
                this.OffTimeLabel.color = new Color(255f, 0f, 240f);
                break;
            case 4:
                this.OffTimeLabel.color = new Color(252f, 255f, 0f);
                break;
            case 5:
                this.OffTimeLabel.color = new Color(0f, 255f, 0f);
                break;
            case 6:
                this.OffTimeLabel.color = new Color(0f, 255f, 222f);
                break;
        }
    }
    /// <summary>
    /// Same MM:SS formatting and seven-step colour cycle as SetOffLineTime, applied to mSiHuoTime
    /// and its own colour index.
    /// </summary>
    private void SetSiHuoTime()
    {
        int mMinute = 0;
        int mSecond = 0;
        string minStr = string.Empty;
        string secStr = string.Empty;
        if (this.mSiHuoTime < 60)
        {
            mMinute = 0;
            minStr = "00";
        }
        else
        {
            mMinute = this.mSiHuoTime / 60;
            minStr = ((mMinute > 9) ? mMinute.ToString() : ("0" + mMinute));
        }
        mSecond = this.mSiHuoTime - mMinute * 60;
        secStr = ((mSecond > 9) ? mSecond.ToString() : ("0" + mSecond));
        this.mSiHuoTimeLabel.text = minStr + ":" + secStr;
        this.mSiHuoLabelColor++;
        this.mSiHuoLabelColor = ((this.mSiHuoLabelColor > 6) ? 0 : this.mSiHuoLabelColor);
        switch (this.mSiHuoLabelColor)
        {
            case 0:
                this.mSiHuoTimeLabel.color = new Color(255f, 0f, 0f);
                break;
            case 1:
                this.mSiHuoTimeLabel.color = new Color(255f, 102f, 0f);
                break;
            case 2:
                this.mSiHuoTimeLabel.color = new Color(12f, 0f, 255f);
                break;
            case 3:
                this.mSiHuoTimeLabel.color = new Color(255f, 0f, 240f);
                break;
            case 4:
                this.mSiHuoTimeLabel.color = new Color(252f, 255f, 0f);
                break;
            case 5:
                this.mSiHuoTimeLabel.color = new Color(0f, 255f, 0f);
                break;
            case 6:
                this.mSiHuoTimeLabel.color = new Color(0f, 255f, 222f);
                break;
        }
    }

    /// <summary>
    /// Shows the online timer widget if needed, then formats OnlineTimeDelay like the other
    /// countdowns. Example: 59 gives "00:59".
    /// </summary>
    private void SetOnlineTime()
    {
        if (!this.mOnlineTimeObj.activeSelf)
        {
            this.mOnlineTimeObj.SetActive(true);
        }
        int mMinute = 0;
        int mSecond = 0;
        string minStr = string.Empty;
        string secStr = string.Empty;
        if (this.OnlineTimeDelay < 60)
        {
            mMinute = 0;
            minStr = "00";
        }
        else
        {
            mMinute = this.OnlineTimeDelay / 60;
            minStr = ((mMinute > 9) ? mMinute.ToString() : ("0" + mMinute));
        }
        mSecond = this.OnlineTimeDelay - mMinute * 60;
        secStr = ((mSecond > 9) ? mSecond.ToString() : ("0" + mSecond));
        this.mOnlineLabel.text = minStr + ":" + secStr;
        this.mOnlineTimeColor++;
        this.mOnlineTimeColor = ((this.mOnlineTimeColor > 6) ? 0 : this.mOnlineTimeColor);
        switch (this.mOnlineTimeColor)
        {
            case 0:
                this.mOnlineLabel.color = new Color(255f, 0f, 0f);
                break;
            case 1:
                this.mOnlineLabel.color = new Color(255f, 102f, 0f);
                break;
            case 2:
                this.mOnlineLabel.color = new Color(12f, 0f, 255f);
                break;
            case 3:
                this.mOnlineLabel.color = new Color(255f, 0f, 240f);
                break;
            case 4:
                this.mOnlineLabel.color = new Color(252f, 255f, 0f);
                break;
            case 5:
                this.mOnlineLabel.color = new Color(0f, 255f, 0f);
                break;
            case 6:
                this.mOnlineLabel.color = new Color(0f, 255f, 222f);
                break;
        }
    }

    /// <summary>
    /// Hides the optional activity buttons and resets both flags. It then shows mKaiFuYouLiButton
    /// only if window id 207 is in the enabled list. Returns early with no changes when the
    /// enabled-window table is null.
    /// </summary>
    public void OtherActivity()
    {
        Dictionary<string, object> mUniversalDic = Global.mInterClient.mEnable_Window;
        if (mUniversalDic == null)
        {
            return;
        }

        Dictionary<string, bool> mActivityEventParam = null;
        Msgparam mMsg = new Msgparam();
        this.shouchonglibao.SetActive(false);
        this.mShenQiShenJiaButton.SetActive(false);
        this.mZhongJiJiNengButton.SetActive(false);
        this.mKaiFuYouLiButton.SetActive(false);
        this.chaozhilibaoSet = false;
        this.ActivityDay = false;

        // The explicit cast requires a "windownid" entry holding a List<int>; a missing key or
        // another type throws.
        List<int> mWindowIDArray = (List<int>)mUniversalDic["windownid"];
        for (int i = 0; i < mWindowIDArray.Count; i++)
        {
            int mWindowID = mWindowIDArray[i];
            switch (mWindowID)
            {
                case 207:
                    this.mKaiFuYouLiButton.SetActive(true);
                    break;
            }
        }
    }
    /// <summary>
    /// Hides the same buttons as OtherActivity except mKaiFuYouLiButton, clears both flags, and
    /// asks for the EveryDay entry to be removed from the left activity list.
    /// </summary>
    public void RemoveAllOtherActivity()
    {
        this.shouchonglibao.SetActive(false);
        this.mShenQiShenJiaButton.SetActive(false);
        this.mZhongJiJiNengButton.SetActive(false);
        this.chaozhilibaoSet = false;
        this.ActivityDay = false;
        Dictionary<string, bool> mActivityEventParam = new Dictionary<string, bool>();
        mActivityEventParam.Add("EveryDay", false);
        Msgparam mMsg = new Msgparam();
        mMsg.msgType = UIMsgType.SETLEFTACTIVITYLIST;
        mMsg.param = mActivityEventParam;
        this._UiMsgReceive.uiToui(mMsg);
    }
    /// <summary>
    /// CancelTips runs first, so a LeaveFB guild tip that is already open is closed before the
    /// confirmation appears.
    /// </summary>
    public void ClickLeaveButton()
    {
        this.CancelTips();
        this.mLeaveTips.SetActive(true);
    }

    /// <summary>
    /// Picks the exit by testing the current map id for substrings in this order; the first match
    /// wins, so the order matters when one id contains more than one of them. With no match nothing
    /// is flown, but the tips are still closed.
    /// </summary>
    public void SureLeaveFB()
    {
        if (Global.mInterClient.mMap.mMap_ID.Contains("fb3"))
        {
            XmlDataParse.mInstance.Fly("bqwc", 17, 104, 1, string.Empty, 10);
        }
        else if (Global.mInterClient.mMap.mMap_ID.Contains("bosstz"))
        {
            XmlDataParse.mInstance.Fly("tc", 43, 81, 1, string.Empty, 10);
        }
        else if (Global.mInterClient.mMap.mMap_ID.Contains("ryzt"))
        {
            XmlDataParse.mInstance.Fly("bqwc", 29, 86, 1, string.Empty, 10);
        }
        else if (Global.mInterClient.mMap.mMap_ID.Contains("gj"))
        {
            XmlDataParse.mInstance.Fly("tc", 24, 37, 1, string.Empty, 10);
        }
        else if (Global.mInterClient.mMap.mMap_ID.Contains("hdzc"))
        {
            XmlDataParse.mInstance.Fly("tc", 31, 46, 1, string.Empty, 10);
        }
        else if (Global.mInterClient.mMap.mMap_ID.Contains("ssd"))
        {
            XmlDataParse.mInstance.Fly("swsm", 34, 45, 1, string.Empty, 10);
        }
        else if (Global.mInterClient.mMap.mMap_ID.Contains("jcyx"))
        {
            XmlDataParse.mInstance.Fly("bqwc", 19, 94, 1, string.Empty, 10);
        }
        else if (Global.mInterClient.mMap.mMap_ID.Contains("yzdt"))
        {
            XmlDataParse.mInstance.Fly("tc", 49, 27, 1, string.Empty, 10);
        }
        else if (Global.mInterClient.mMap.mMap_ID.Contains("shenmiandian"))
        {
            XmlDataParse.mInstance.Fly("tc", 51, 61, 1, string.Empty, 10);
        }
        else if (Global.mInterClient.mMap.mMap_ID.Contains("bsmz"))
        {
            XmlDataParse.mInstance.Fly("tc", 51, 61, 1, string.Empty, 10);
        }
        else if (Global.mInterClient.mMap.mMap_ID.Contains("zd4c"))
        {
            XmlDataParse.mInstance.Fly("tc", 51, 61, 1, string.Empty, 10);
        }
        else if (Global.mInterClient.mMap.mMap_ID.Contains("hghy"))
        {
            XmlDataParse.mInstance.Fly("tc", 31, 75, 1, string.Empty, 10);
        }
        else if (Global.mInterClient.mMap.mMap_ID.Contains("zyz"))
        {
            XmlDataParse.mInstance.Fly("tc", 38, 62, 1, string.Empty, 10);
        }
        this.CancelTips();
    }
    public void CancelTips()
    {
        this.mLeaveTips.SetActive(false);
        // Only a guild tips panel of type LeaveFB is destroyed; other guild tips stay open.
        if (this._UiMsgReceive.GuildTipsFlag && this._UiMsgReceive.guildTipsPanel != null)
        {
            GuildTips mTipsPanel = this._UiMsgReceive.guildTipsPanel.GetComponent<GuildTips>();
            if (mTipsPanel.mType == GuildTips.GuildType.LeaveFB)
            {
                this._UiMsgReceive.DestroyGuildTipsPanel();
            }
        }
    }

    /// <summary>
    /// Update reads this value: a positive time shows the SiHuo button and counts it down, and zero
    /// hides it.
    /// </summary>
    public void SetSiHuoButton(int _time)
    {
        this.mSiHuoTime = _time;
    }
    /// <summary>
    /// Activity, Activity_LiBao, Activity_FuLi and Activity_ChongZhi open the same activity panel
    /// at a different tab and send the same IconTalk.
    /// </summary>
    public void Activity()
    {
        Msgparam mMsg = new Msgparam();
        mMsg.msgType = UIMsgType.OPENACTIVITYPANEL;
        mMsg.param = ActivityController.ActivityType.HuoDong;
        Global.mUIReceive.SendMessage("uiToui", mMsg);
        Global.mInterClient.IconTalk("rchd", string.Empty, "100");
    }
    public void Activity_LiBao()
    {
        Msgparam mMsg = new Msgparam();
        mMsg.msgType = UIMsgType.OPENACTIVITYPANEL;
        mMsg.param = ActivityController.ActivityType.LiBao;
        Global.mUIReceive.SendMessage("uiToui", mMsg);
        Global.mInterClient.IconTalk("rchd", string.Empty, "100");
    }
    public void Activity_FuLi()
    {
        Msgparam mMsg = new Msgparam();
        mMsg.msgType = UIMsgType.OPENACTIVITYPANEL;
        mMsg.param = ActivityController.ActivityType.FuLi;
        Global.mUIReceive.SendMessage("uiToui", mMsg);
        Global.mInterClient.IconTalk("rchd", string.Empty, "100");
    }
    public void Activity_ChongZhi()
    {
        Msgparam mMsg = new Msgparam();
        mMsg.msgType = UIMsgType.OPENACTIVITYPANEL;
        mMsg.param = ActivityController.ActivityType.ChongZhi;
        Global.mUIReceive.SendMessage("uiToui", mMsg);
        Global.mInterClient.IconTalk("rchd", string.Empty, "100");
    }
    /// <summary>
    /// Opens the boss panel with param 1 and msgDirection 0.
    /// </summary>
    public void Activity_Boss()
    {
        Msgparam mMsg = new Msgparam();
        mMsg.msgType = UIMsgType.SHOWBOSSPANEL;
        mMsg.param = 1;
        mMsg.msgDirection = 0;
        Global.mUIReceive.SendMessage("uiToui", mMsg);
    }
    public void Activity_XunBao()//寻宝
    {
        Msgparam msg = new Msgparam();
        msg.msgType = UIMsgType.OPENBONUS;
        Global.mUIReceive.SendMessage("uiToui", msg);
    }
    /// <summary>
    /// A click toggles the panel. If it is shown, it slides to local x 570 and the pick-up button
    /// then appears. If it is hidden, the button is hidden first and the panel slides back to zero.
    /// ShowRightTop flips only in the completion callback, so a click during the 0.2 s slide starts
    /// the same direction again.
    /// </summary>
    public void PickUpMapPanel()
    {
        if (!ShowRightTop)
        {
            this.PickUpButton.SetActive(false);
            // iTween calls the oncomplete method by name on oncompletetarget, so SetPickUpButton
            // must keep that name and its single string parameter.
            iTween.MoveTo(this.mMapPanel, iTween.Hash(new object[]
            {
            "position",
            Vector3.zero,
            "islocal",
            true,
            "time",
            0.2f,
            "EaseType",
            iTween.EaseType.linear,
            "oncomplete","SetPickUpButton",
            "oncompleteparams","show",
            "oncompletetarget",this.gameObject
            }));
        }
        else
        {
            iTween.MoveTo(this.mMapPanel, iTween.Hash(new object[]
            {
            "position",
            new Vector3(570, 0f, 0f),
            "islocal",
            true,
            "time",
            0.2f,
            "EaseType",
            iTween.EaseType.linear,
            "oncomplete","SetPickUpButton",
            "oncompleteparams","hide",
            "oncompletetarget",this.gameObject
            }));
        }
    }
    /// <summary>
    /// Tween completion callback. "show" moves the pick-up collider centre to -13.4 on x, closes
    /// the other-player view and marks the panel shown. "hide" moves the centre to +13.4, shows the
    /// pick-up button and marks the panel hidden. Any other string changes nothing.
    /// </summary>
    private void SetPickUpButton(string state)
    {
        BoxCollider mPickUpCol = this.PickUpButton.GetComponent<BoxCollider>();
        switch (state)
        {
            case "show":
                mPickUpCol.center = new Vector3(-13.4f, 0f, 0f);
                this._UiMsgReceive.OplayerS.OpenOtherPlayer(false, false);
                this.ShowRightTop = true;
                break;
            case "hide":
                mPickUpCol.center = new Vector3(13.4f, 0f, 0f);
                this.PickUpButton.SetActive(true);
                this.ShowRightTop = false;
                break;
        }
    }
    public void NpcMap()
    {
        Msgparam mMsg = new Msgparam();
        mMsg.msgType = UIMsgType.SHOWNPCMAPPANEL;
        Global.mUIReceive.SendMessage("uiToui", mMsg);


    }
    public void OpenShenQiShenJia()
    {
        Msgparam mMsg = new Msgparam();
        mMsg.msgType = UIMsgType.SHOW_SHENQI_PANEL;
        mMsg.msgDirection = 0;
        mMsg.param = 100;
        Global.mUIReceive.SendMessage("uiToui", mMsg);
    }
    public void OpenZhongJiJiNeng()
    {
        Msgparam mMsg = new Msgparam();
        mMsg.msgType = UIMsgType.SHOWZJJNPANEL;
        Global.mUIReceive.SendMessage("uiToui", mMsg);
    }
    public void OpenShouchonglibao()
    {
        Msgparam mMsg = new Msgparam();
        mMsg.msgType = UIMsgType.SHOWSHOUCHONGPANEL;
        mMsg.msgDirection = 0;
        Global.mUIReceive.SendMessage("uiToui", mMsg);
    }
    public void OpenChaozhilibao()
    {
        Msgparam mMsg = new Msgparam();
        mMsg.msgType = UIMsgType.SHOW_CHAO_ZHI_PANEL;
        mMsg.msgDirection = 0;
        Global.mUIReceive.SendMessage("uiToui", mMsg);
    }
    /// <summary>
    /// Passes the seconds left on the SiHuo countdown as the panel parameter.
    /// </summary>
    public void OpenSiHuo()
    {
        Msgparam mMsg = new Msgparam();
        mMsg.msgType = UIMsgType.SHOWSIHUOPANEL;
        mMsg.param = this.mSiHuoTime;
        this._UiMsgReceive.uiToui(mMsg);
    }
    /// <summary>
    /// The first click after the offline countdown reaches zero only sets OffTimeOutClose, which
    /// leads Update to request removal of the OffTime entry. Clicks while time remains, or after it
    /// has been closed, send the IconTalk.
    /// </summary>
    public void OpenOffLine()
    {
        if (LittleMap.OffDeadTime <= 0 && !this.OffTimeOutClose)
        {
            this.OffTimeOutClose = true;
        }
        else
        {
            Global.mInterClient.IconTalk("lxgj", string.Empty, "100");
        }
    }
    /// <summary>
    /// Tells the client that the online countdown has finished.
    /// </summary>
    public void OpenOnline()
    {
        Global.mInterClient.CountDownFinish();
    }
    /// <summary>
    /// Opens the KFYL panel, passing the current mSiHuoTime as its parameter.
    /// </summary>
    public void OpenKaiFuYouLi()
    {
        Msgparam mMsg = new Msgparam();
        mMsg.msgType = UIMsgType.SHOWKFYLPANEL;
        mMsg.param = this.mSiHuoTime;
        this._UiMsgReceive.uiToui(mMsg);
    }


    /// <summary>
    /// Hands the sound toggle to Global.OpenCloseSound.
    /// </summary>
    public void ClickSound()
    {
        Global.OpenCloseSound();
    }

}
