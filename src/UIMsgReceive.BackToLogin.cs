/*
 * Builds UI panels from loaded prefabs and tears down in-game state when the player leaves play
 * for the login screen, character select, a no-network prompt or a reconnect. Each load callback
 * takes a prefab and an optional param. It creates its panel only while the backing field is null,
 * and most also require a matching UIPanelState and open flag. It then attaches the panel under a
 * container, resets its transform, sets depth and passes param data to the panel's component. The
 * leave paths share state: ClearEventTrigger rebuilds and fires _ClearData, back-state and
 * background-state fields record where the player is going, and messages go through uiToui.
 * BackToLogin runs CleanLoginData itself, then reads the mIsGameBack flag that CleanLoginData
 * sets.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using com.games.zalbevia.msg;
using com.games.zalbevia.gameData;
using InterMsg;
using InterSocket.mySocket;
using InterSource;

public partial class UIMsgReceive : MonoBehaviour {
	/// <summary>
	/// Creates the reconnect prompt at most once, since the null check makes repeat calls do
	/// nothing. Unlike the other loaders it ignores UIPanelState. It first closes each open
	/// login-flow panel and shows bgPanel, then hides loadingPanel, so the prompt replaces them.
	/// </summary>
	private void loadConnectAgainTips(UnityEngine.Object prefab,object param)
	{
		if(connectAgainTipsPanel == null)
		{
			if(loginPanel!=null)
			{
				ClosePanel(LOGINPANEL);
			}
			
			if(selectCharacterPanel!=null)
			{
				ClosePanel(SELECTCHAR);
			}
			
			if(registerPanel!=null)
			{
				ClosePanel(REGISTER);
			}
			
			if(selectServerPanel!=null)
			{
				ClosePanel(SELECTSERV);
			}
			
			if(createCharacterPanel!=null)
			{
				ClosePanel(CREATECHAR);
			}
			
			if(noNetworkTipsPanel!=null)
			{
				ClosePanel(NONETWORKTIPS);
			}

			if(bgPanel!=null)
			{
				bgPanel.SetActive(true);
			}
			
			if(loadingPanel!=null)
			{
				loadingPanel.SetActive(false);
			}
			
			// The explicit cast throws InvalidCastException if the loaded prefab is not a
			// GameObject.
			connectAgainTipsPanel = (GameObject)GameObject.Instantiate(prefab);                                  
			
			connectAgainTipsPanel.name="ConnectAgain";
			// Assigning transform.parent keeps the world transform, so the local scale and
			// position are reset afterwards to put the panel at the parent's origin at scale 1.
			connectAgainTipsPanel.transform.parent=Login.transform;
			connectAgainTipsPanel.transform.localScale=new Vector3(1f,1f,1f);
			connectAgainTipsPanel.transform.localPosition=new Vector3(0f,0f,0f);

            _tenLoopSound.GetComponent<AudioSource>().Stop();
     
            // Type 1 pins the prompt's render queue at depth 40 above the default, so it
            // draws above the panels below that depth.
            SetDepth(connectAgainTipsPanel, 40, 1);

            LoadingPanel loadingPanelScript = connectAgainTipsPanel.GetComponent <LoadingPanel> ();
            // The mode and the back-reference are assigned before StartLoadProcess runs, so both
            // are in place when the process starts.
            loadingPanelScript.mType = LoadingPanel.MyType.ConnectAgainTips;
            loadingPanelScript._uiMsgRce = this;
            loadingPanelScript.StartLoadProcess (0, false);	
		}
	}
	
	private void loadGameInst(UnityEngine.Object prefab,object param)
	{
		// If UIPanelState has moved off GAMEINST by the time this callback runs, the prefab is not
		// used and no panel is made.
		if(UIPanelState == GAMEINST && GameInstPanel == null)
		{
			GameInstPanel = (GameObject)GameObject.Instantiate(prefab);
            		Global.UIOpenSound();
			GameInstPanel.transform.parent=Login.transform;
			GameInstPanel.transform.localScale=new Vector3(1f,1f,1f);
			GameInstPanel.transform.localPosition=new Vector3(0f,0f,0f);
            		// Depth 50 with type 0 is the same value loadNewPlayerTips uses, while panels
            		// under _BGController use 11.
            		SetDepth(GameInstPanel, 50, 0);
			JiaZai.SetActive(false);
		}
	}
	
	private void loadNewPlayerTips(UnityEngine.Object prefab,object param)
	{
		if(UIPanelState == NEWPLAYERTIPS && newPlayerTipsPanel == null)
		{
			newPlayerTipsPanel = (GameObject)GameObject.Instantiate(prefab);
            		Global.UIOpenSound();
			newPlayerTipsPanel.transform.parent=Login.transform;
			newPlayerTipsPanel.transform.localScale=new Vector3(1f,1f,1f);
			newPlayerTipsPanel.transform.localPosition=new Vector3(0f,0f,0f);
            		SetDepth(newPlayerTipsPanel, 50, 0);
			JiaZai.SetActive(false);
		}
	}
	
	private void loadRCHDTips(UnityEngine.Object prefab,object param)
	{
	}
	
	private void loadRevival(UnityEngine.Object prefab,object param)
	{
		// Death screen: IsDie is set, and both the UI event mask and the camera culling mask
		// become 1<<12 (4096), which is layer 12 alone. DieExp and the panel root are moved to
		// that layer so they remain the objects shown and the UI events limited to it.
		if(RevivalPanel==null)
		{
			RevivalPanel = (GameObject)GameObject.Instantiate(prefab);
			RevivalPanel.transform.parent=Windows.transform;
			RevivalPanel.transform.localScale=new Vector3(1f,1f,1f);
			RevivalPanel.transform.localPosition=new Vector3(0f,0f,0f);
			IsDie=true;
			_UICamera.eventReceiverMask=1<<12;		
			_Camera.cullingMask=1<<12;
			DieExp.layer=12;	
			RevivalPanel.layer=12;
			
			RevivalController revivalControllerScript = RevivalPanel.GetComponent <RevivalController> ();
			revivalControllerScript._UIMsgReceive = this;
			// SetDieDate receives WhoKillMe only after the controller holds its back-reference to
			// this receiver.
			revivalControllerScript.SetDieDate(WhoKillMe);
		}
	}
	
	private void loadKaifu(UnityEngine.Object prefab,object param)
	{
		// Needs all three conditions: the KAIFU state, KaifuPanelFlag set, and no existing panel.
		// It parents under _BGController at depth 11 and shifts down 8 units on y.
		if(UIPanelState == KAIFU && KaifuPanelFlag && kaifuPanel == null)
		{
			kaifuPanel = (GameObject)GameObject.Instantiate(prefab);
			kaifuPanel.transform.parent = _BGController.transform;
			kaifuPanel.transform.localScale=new Vector3(1f,1f,1f);
            SetDepth(kaifuPanel, 11, 0);
			kaifuPanel.transform.localPosition=new Vector3(0f,-8f,0f);
			
			// Records QUITKAIFU as _GamePanelOut's OutTarget while this panel is open.
			_GamePanelOut.OutTarget=GamePanelOut.PanelName.QUITKAIFU;
			kaifuController = kaifuPanel.GetComponent<KaifuActivityPanel>();
			// JiaZai is moved to x = 100 with y and z kept, rather than deactivated as the other
			// loaders do.
			JiaZai.transform.localPosition=new Vector3(100f,JiaZai.transform.localPosition.y,JiaZai.transform.localPosition.z);
		}
	}
	
	private void loadRECHARGEACTIVITY(UnityEngine.Object prefab,object param)
	{
		// param must be a Dictionary<object, object> with a boxed int under "talkid" and a string
		// under "msg". A missing key throws KeyNotFoundException, and a value of another type
		// throws InvalidCastException, e.g. a boxed long under "talkid".
		if(rechargeActivityPanel == null && rechargeActivityFlag && param != null)
		{
			rechargeActivityPanel = (GameObject)GameObject.Instantiate(prefab);
			rechargeActivityPanel.transform.parent = _BGController.transform;
			rechargeActivityPanel.transform.localScale=new Vector3(1f,1f,1f);
			rechargeActivityPanel.transform.localPosition=new Vector3(0f,0f,0f);
			
			rechargeActivity = rechargeActivityPanel.GetComponent<RechargeActivity>();
			rechargeActivity._UiMsgReceive=this;
			// The shared itemTipPanel and this receiver are handed to the component before Init
			// runs.
			rechargeActivity.mItemTipPanel = itemTipPanel;
            		Global.UIOpenSound();
			JiaZai.SetActive(false);
			_GamePanelOut.OutTarget=GamePanelOut.PanelName.QUITRECHARGEACTIVITY;	
			System.Collections.Generic.Dictionary<object, object> activityData = (System.Collections.Generic.Dictionary<object, object>)param;
	        	rechargeActivity.Init((int)activityData["talkid"], (string)activityData["msg"]);
		}
	}
	
	private void loadOFFLINE(UnityEngine.Object prefab,object param)
	{
		// Offline panel: param must be a Dictionary<object, object> with a string under "msg", as
		// in the recharge loader. mlittleMap is set before Init reads the message.
		if(UIPanelState == OFFLINE && offLineFlag && offLinePanel == null && param != null)
		{
			offLinePanel = (GameObject)GameObject.Instantiate(prefab);
			offLinePanel.transform.parent = _BGController.transform;
			offLinePanel.transform.localScale=new Vector3(1f,1f,1f);
			offLinePanel.transform.localPosition=new Vector3(0f,0f,0f);
			
			offline = offLinePanel.GetComponent<Offline>();
            		Global.UIOpenSound();
			JiaZai.SetActive(false);
			_GamePanelOut.OutTarget=GamePanelOut.PanelName.QUITOFFLINEPANEL;	
			System.Collections.Generic.Dictionary<object, object> offlineData = (System.Collections.Generic.Dictionary<object, object>)param;
			offline.mlittleMap=littleMap;
			offline.Init((string)offlineData["msg"]);
		}
	}
	
	
	private void loadMount(UnityEngine.Object prefab, object param)
	{
		if(UIPanelState == MOUNT && MountFlag && MountPanel == null)
		{
			MountPanel = (GameObject)GameObject.Instantiate(prefab);
			MountPanel.transform.parent = _BGController.transform;
			MountPanel.transform.localScale=new Vector3(1f,1f,1f);
			MountPanel.transform.localPosition=new Vector3(0f,0f,0f);
            SetDepth(MountPanel, 11, 0);
			mount = MountPanel.GetComponent<Mount>();
			// The direct (string) cast throws for a param of another type, but a null param passes
			// through as null.
			mount.Init((string)param);
			
			// Sends an IconTalk with these fixed arguments each time a Mount panel is created.
			Global.mInterClient.IconTalk("MountSystem",string.Empty,"200");
            		Global.UIOpenSound();
			JiaZai.SetActive(false);
		}
	}
	
	private void loadZhuanShengShiZhe(UnityEngine.Object prefab, object param)
	{
		// Uses "as", so a param that is not XmlDataParse reaches setMessage as null instead of
		// throwing.
		if(UIPanelState == ZHUANSHENGSHIZHE && ZhuanShengShiZheFlag && ZhuanshengPanel == null)
		{
			ZhuanshengPanel = (GameObject)GameObject.Instantiate(prefab);
			ZhuanshengPanel.transform.parent = Windows.transform;
			ZhuanshengPanel.transform.localScale=new Vector3(1f,1f,1f);
			ZhuanshengPanel.transform.localPosition=new Vector3(0f,0f,0f);
			Zhuanshengshizhe zhuansheng = ZhuanshengPanel.GetComponent<Zhuanshengshizhe>();
			
			zhuansheng.setMessage(param as XmlDataParse);
            		Global.UIOpenSound();
			JiaZai.SetActive(false);
		}
	}

	/// <summary>
	/// The handler list is rebuilt before each invoke, so a handler added to _ClearData elsewhere
	/// between calls is dropped. The invoke runs the handlers in registration order:
	/// ClearAssetLoad, then NewFunctionNoticeController.ClearAll if it was present, then the
	/// task-label clear.
	/// </summary>
	void ClearEventTrigger()
	{

		InitObservers();
		if (_ClearData != null) {
			_ClearData();
		}
				
	}

	void ClearAssetLoad()
	{
		// Clears jobs of TaskType.MAP through _clearJob, then empties StaticData.
		_clearJob(TaskType.MAP);
		StaticData.ClearAll();
	}

	// Cancel load assetbundle for _ClearData reset.
	void InitObservers() {

		// The handlers are registered afresh on each call, so each runs once per clear.
		_ClearData = null;
		_ClearData += ClearAssetLoad;

		// The notice controller's ClearAll is subscribed only if its Instance exists when the list
		// is rebuilt.
		if (NewFunctionNoticeController.Instance != null) {
			_ClearData += NewFunctionNoticeController.Instance.ClearAll;
		}
	
		// XmlDataParse.mInstance is dereferenced without a check, so it must be set before any
		// clear runs.
		_ClearData += XmlDataParse.mInstance.taskLabelData.ClearLabels;

	}

	
	//返回登录
	private void BackToLogin(bool shouldCallLogin=true)
	{
		if(_LoginController.mBg!=null)
		{
			_LoginController.ShowStaticBG();
		}

		if(mNewFunctionTipsSpecial != null)
		{
			mNewFunctionTipsSpecial.DestroyTheEnd();
		}
		
		// Each non-null layer effect is torn down, re-initialised and deactivated. The list is
		// then emptied, and that also drops null entries, so later passes find nothing left.
		if(DisplayMap.mLayerEffect!=null)
		{
			for(int i=0;i<DisplayMap.mLayerEffect.Count;i++)
			{
				if(DisplayMap.mLayerEffect[i]!=null)
				{
					DisplayMap.mLayerEffect[i].DestroyTheEnd();
					DisplayMap.mLayerEffect[i].Init();
					DisplayMap.mLayerEffect[i].gameObject.SetActive(false);
				}
			}
			DisplayMap.mLayerEffect.Clear();
		}
		
		ClearEventTrigger();
		GameCameraEffect.DestroyMapLoading();
		_LoginController.mCheckNet=false;
		
		mDelayDialog = false;
		mBackState = BackStateFromGame.BACK_STATE_LOGIN;
		mBgState = BgState.STATE_LOGIN;
		Msgparam rcvMsgParam=new Msgparam();
		rcvMsgParam.msgType=UIMsgType.QUITRELIVEPANEL;		
		uiToui(rcvMsgParam);
		
		// The dispose flags are emptied and the field is set to null, so code that checks it for
		// null sees none.
		if(mDisposeFlag !=null)
		{
			mDisposeFlag.Clear();
			mDisposeFlag = null;	
		}
		_tenLoopSound.GetComponent<AudioSource>().Stop();	
		// The shortcut bar's new-function tip is withdrawn only while the game panel object is
		// active.
		if(_GamePanelController.gameObject.activeSelf)
        	{
        	    mShortcutBar.NewFunctionTip.OutTip();
        	}
		CleanLoginData();
		if (mIsGameBack)
		{
			mIsGameBack = false;
			if (shouldCallLogin)
			{
				m_Recieve.SwitchAccount();
			}
		}
	}
	
	/// <summary>
	/// Resets in-game state for a return to login. It fires the clear handlers, drops chat items
	/// and other-player display, and stops and destroys the player target. It clears the shared
	/// queue, closes every tracked tip and count panel and resets DisplayMap's static fields. It
	/// ends by unloading assets and running the garbage collector.
	/// </summary>
	private void CleanLoginData()
	{
		ClearEventTrigger();
		Msgparam rcvMsgParam=new Msgparam();
		
		if(mNewFunctionTipsSpecial != null)
		{
			mNewFunctionTipsSpecial.DestroyTheEnd();
		}
		if(DisplayMap.mLayerEffect!=null)
		{
			for(int i=0;i<DisplayMap.mLayerEffect.Count;i++)
			{
				if(DisplayMap.mLayerEffect[i]!=null)
				{
					DisplayMap.mLayerEffect[i].DestroyTheEnd();
					DisplayMap.mLayerEffect[i].Init();
					DisplayMap.mLayerEffect[i].gameObject.SetActive(false);
				}
			}
			DisplayMap.mLayerEffect.Clear();
		}
		
		GameCameraEffect.DestroyMapLoading();
		// Sets the flag that BackToLogin reads right after this method returns.
		mIsGameBack = true;
		_ChatMessage.ItemList.Clear();
		ChatMessage.isChangItem=false;
		OplayerS.OpenOtherPlayer(false,true);
		
		if(DisplayMap.mVDDPreLoader != null)
		{
			DisplayMap.mVDDPreLoader.DestroyTheEnd();
			DisplayMap.mVDDPreLoader=null;
		}
		if(DisplayMap.ChangeCameraSize)
		{
			LoginController.startChange = false;
			UICamera.mainCamera.orthographicSize=1.0f;		
		}
		
		if(DisplayMap.mTarget!=null)
		{
			DisplayMap.mTarget.StopMove();
		}
		DisplayMap.mIsCrossAuto = false;
		
		DisplayMap.mUpdatePos = false;
		DisplayMap.mIsOutHookPoint = false;
		_DisplayGround.isingame = false;
		
		OplayerS.CloseAllPanel();

        // Clears queue while holding the lock on the same object, so the clear does not interleave
        // with other code that locks it.
        lock (queue)
        {
            queue.Clear();
        }
	
		// Turns auto-login off here, whereas GoConnectAgain turns it on.
		DisplayMap.mConnectState = 0;
		DisplayMap.mIsAutoLogin = false;
		if(newPlayerTipsPanel != null)
		{
			rcvMsgParam.msgType=UIMsgType.QUITNEWPLAYERTIPS;
			uiToui(rcvMsgParam);	
		}

		//Destory Interclient（EventTrigger）
		Global.mInterClient.DestroyTheEnd();

		if(DisplayMap.mTarget!=null)
		{
			// The target is torn down with DestroyTheEnd(true), then its GameObject is destroyed.
			// Unity runs Destroy at the end of the frame, not at once.
			DisplayMap.mTarget.DestroyTheEnd(true);
			Destroy(DisplayMap.mTarget.gameObject);
		}
		
		if(!littleMap.ShowRightTop)
		{
			littleMap.PickUpMapPanel();
		}
		
		littleMap.CancelTips();
		// The login path passes true to CleanData and DestroyTheEnd, and the character-select path
		// passes false.
		DisplayMap.CleanData(true);
		_xmlDataParse.CleanData();
		DisplayMap.DestroyTheEnd(true);

		_gameMsgReceive.MeetList.Clear();
		_gameMsgReceive.CleanPlayerItem();
		// Each optional panel below is destroyed, and then its field and open flag are reset, so
		// its loader can create it again.
		if(fuliPanel!=null)
		{
			Destroy(fuliPanel);
			fuliPanel=null;
			fuliFlag=false;
		}
		if(fbcounttimePanel!=null)
		{
			FBCOUNTTIME fb = fbcounttimePanel.GetComponent<FBCOUNTTIME>();
			if(fb.TimeAnchor != null)
			{
				Destroy(fb.TimeAnchor);	
			}
			Destroy(fbcounttimePanel);	
			fbcounttimePanel=null;
			fbcountopenFlag = false;
		}
		if(pkcounttimePanel!=null)
		{
			Destroy(pkcounttimePanel);	
			pkcounttimePanel=null;
			pkcountopenFlag = false;
		}
		if(zyzPanel!=null)
		{
			Destroy(zyzPanel);	
			zyzPanel=null;
			zyzopenFlag = false;
		}
		ShowLeftTaskPanel(true);
		if(teaminvitePanel!=null)
		{
			Destroy(teaminvitePanel);	
			teaminvitePanel=null;
			TeamInviteopenFlag = false;
		}
		if(teamreqPanel!=null)
		{
			Destroy(teamreqPanel);	
			teamreqPanel=null;
			TeamReqopenFlag = false;
		}
		_xmlDataParse.TaskButtonClick();
		AutoHGHYTask = false;
		
		// Entries equal to TSTIPS are handled by destroying every object in mTSTIPSList, and every
		// other state goes through ClosePanel. TipsNum is cleared only after the loop, so the
		// foreach never walks a collection while it is being emptied.
		foreach(int tipsState in TipsNum)
		{
			if(tipsState==TSTIPS)
			{
				if(mTSTIPSList.Count>0)
				{
					for(int i=0;i<mTSTIPSList.Count;i++)
					{
						Destroy(mTSTIPSList[i]);
					}
					mTSTIPSList.Clear();
				}
			}
			else
			{
				ClosePanel(tipsState);
			}
		}
		Liveaddpoint = 0;
		// The chained assignment sets all three counters to 0.
		mServerNowTime=RCHDCount=OldRCHDCount=0;
		TipsNum.Clear();
		RecPKHDTS = true;
        	// Returns JiaZai to depth 5, below the 11 and 50 depths that the loaders give panels.
        	SetDepth(JiaZai, 5, 0);
		if(itemTipPanel.gameObject.activeSelf)
		{
			itemTipPanel.gameObject.SetActive(false);
		}
		
		DisplayMap.mAutoFightState=0;
		_LoginController.GameCon.SetActive(false);
		// Moves Buff to the parent of _GamePanelController's object and empties its items.
		_gameMsgReceive.Buff.transform.parent = _GamePanelController.transform.parent;
		_gameMsgReceive.Buff.RemoveAllBuffItem();
		
		_LoginController.LittleMap.SetActive(false);
		
		CloseTips();
		rcvMsgParam.msgType=UIMsgType.SHORTCUTBAR;
		uiToui(rcvMsgParam);
		DisplayMap.ChangeMapLoading = false;
		DisplayMap.initflag = false;
		DisplayMap.mFlyToFight = false;
		DisplayMap.mOneSkill=0;
		DisplayMap.mIsDoTask=false;
		DisplayMap.mLastFindTargetID=0;
		DisplayMap.mLastFindTargetName=string.Empty;
		DisplayMap.mTmzcState=string.Empty;
		XmlDataParse.mIsFirstOpenTask=true;
						
		DestroyGuildTipsPanel();
		PanelOut(false);
		if(mTaskTips.activeSelf)
		{
			mTaskTips.SetActive(false);
		}
		if(smelterTipsPanel != null)
		{
			Destroy(smelterTipsPanel);
			smelterTipsPanel = null;
			if(_smelterTipsSound != null)
			{
				_smelterTipsSound.GetComponent<AudioSource>().Stop();
			}
		}
		
		// The unload and the collection run last, after every reference above has been dropped, so
		// the destroyed panels and cleared data can be reclaimed.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	//返回角色
	private void BackToSelectChar()
	{
		if(_LoginController.mBg!=null)
		{
			_LoginController.ShowStaticBG();
		}
		if(DisplayMap.mLayerEffect!=null)
		{
			for(int i=0;i<DisplayMap.mLayerEffect.Count;i++)
			{
				if(DisplayMap.mLayerEffect[i]!=null)
				{
					DisplayMap.mLayerEffect[i].DestroyTheEnd();
					DisplayMap.mLayerEffect[i].Init();
					DisplayMap.mLayerEffect[i].gameObject.SetActive(false);
				}
			}
			DisplayMap.mLayerEffect.Clear();
		}
		
		if(mNewFunctionTipsSpecial != null)
		{
			mNewFunctionTipsSpecial.DestroyTheEnd();
		}
		GameCameraEffect.DestroyMapLoading();
		ClearEventTrigger();
		_LoginController.mCheckNet=false;

		mDelayDialog = false;
		mBackState = BackStateFromGame.BACK_STATE_SELECTCHAR;
		mBgState = BgState.STATE_SELECTCHAR;
		Msgparam rcvMsgParam=new Msgparam();
		rcvMsgParam.msgType=UIMsgType.LOADINGPANEL;	
		uiToui(rcvMsgParam);

		rcvMsgParam.msgType=UIMsgType.QUITRELIVEPANEL;		
		uiToui(rcvMsgParam);
		
		if(mDisposeFlag !=null)
		{
			mDisposeFlag.Clear();
			mDisposeFlag = null;	
		}
		_tenLoopSound.GetComponent<AudioSource>().Stop();
		if(_GamePanelController.gameObject.activeSelf)
        	{
        	    mShortcutBar.NewFunctionTip.OutTip();
        	}
	}
	
	/// <summary>
	/// Character-select version of the login cleanup, with several differences. It calls
	/// GameCameraEffect.InMap, sends BGPANEL first, passes false to DisplayMap's CleanData and
	/// DestroyTheEnd, calls _LoginController.EnterGame and leaves mIsGameBack unchanged. It ends
	/// with the same asset unload and garbage collection.
	/// </summary>
	private void CleanSelectCharData()
	{
		ClearEventTrigger();
		GameCameraEffect.InMap();
		Msgparam rcvMsgParam=new Msgparam();
		rcvMsgParam.msgType=UIMsgType.BGPANEL;
		uiToui(rcvMsgParam);
		
		if(DisplayMap.mLayerEffect!=null)
		{
			for(int i=0;i<DisplayMap.mLayerEffect.Count;i++)
			{
				if(DisplayMap.mLayerEffect[i]!=null)
				{
					DisplayMap.mLayerEffect[i].DestroyTheEnd();
					DisplayMap.mLayerEffect[i].Init();
					DisplayMap.mLayerEffect[i].gameObject.SetActive(false);
				}
			}
			DisplayMap.mLayerEffect.Clear();
		}
		
		if(mNewFunctionTipsSpecial != null)
		{
			mNewFunctionTipsSpecial.DestroyTheEnd();
		}
		
		OplayerS.OpenOtherPlayer(false,true);
		
		if(DisplayMap.mVDDPreLoader != null)
		{
			DisplayMap.mVDDPreLoader.DestroyTheEnd();
			DisplayMap.mVDDPreLoader=null;
		}
		if(DisplayMap.ChangeCameraSize)
		{
			LoginController.startChange = false;
			UICamera.mainCamera.orthographicSize=1.0f;	
		}
		
		if(DisplayMap.mTarget!=null)
		{
			DisplayMap.mTarget.StopMove();
		}
		DisplayMap.mIsCrossAuto = false;
		
		DisplayMap.mUpdatePos = false;
		DisplayMap.mIsOutHookPoint = false;
		
		_DisplayGround.isingame = false;
		
		OplayerS.CloseAllPanel();
		
		lock (queue)
		{
			queue.Clear();
		}
		
		if(newPlayerTipsPanel != null)
		{
			rcvMsgParam.msgType=UIMsgType.QUITNEWPLAYERTIPS;
			uiToui(rcvMsgParam);	
		}

		Global.mInterClient.DestroyTheEnd();

		if(DisplayMap.mTarget!=null)
		{
			DisplayMap.mTarget.DestroyTheEnd(true);
			Destroy(DisplayMap.mTarget.gameObject);
		}
		
		if(fuliPanel!=null)
		{
			Destroy(fuliPanel);
			fuliPanel=null;
			fuliFlag=false;
		}
		if(fbcounttimePanel!=null)
		{
			FBCOUNTTIME fb = fbcounttimePanel.GetComponent<FBCOUNTTIME>();
			if(fb.TimeAnchor != null)
			{
				Destroy(fb.TimeAnchor);	
			}
			Destroy(fbcounttimePanel);	
			fbcounttimePanel=null;
			fbcountopenFlag = false;
		}
		if(pkcounttimePanel!=null)
		{
			Destroy(pkcounttimePanel);	
			pkcounttimePanel=null;
			pkcountopenFlag = false;
		}
		if(zyzPanel!=null)
		{
			Destroy(zyzPanel);	
			zyzPanel=null;
			zyzopenFlag = false;
		}
		ShowLeftTaskPanel(true);
		if(teaminvitePanel!=null)
		{
			Destroy(teaminvitePanel);	
			teaminvitePanel=null;
			TeamInviteopenFlag = false;
		}
		if(teamreqPanel!=null)
		{
			Destroy(teamreqPanel);	
			teamreqPanel=null;
			TeamReqopenFlag = false;
		}
		_xmlDataParse.TaskButtonClick();
		AutoHGHYTask = false;
		
		if(smelterTipsPanel != null)
		{
			Destroy(smelterTipsPanel);
			smelterTipsPanel = null;
			if(_smelterTipsSound != null)
			{
				_smelterTipsSound.GetComponent<AudioSource>().Stop();
			}
		}
		
		if(itemTipPanel.gameObject.activeSelf)
		{
			itemTipPanel.gameObject.SetActive(false);
		}
		
		// Every tracked state goes through ClosePanel here, TSTIPS included; there is no separate
		// mTSTIPSList pass.
		foreach(int tipsState in TipsNum)
		{
			ClosePanel(tipsState);
		}
		
		if(!littleMap.ShowRightTop)
		{
			littleMap.PickUpMapPanel();
		}
		Liveaddpoint = 0;
		mServerNowTime=RCHDCount=OldRCHDCount=0;
		TipsNum.Clear();
		RecPKHDTS = true;
        	SetDepth(JiaZai, 5, 0);
		littleMap.CancelTips();
		_ChatMessage.ItemList.Clear();
		ChatMessage.isChangItem=false;
		DisplayMap.ChangeMapLoading = false;
		DisplayMap.mAutoFightState=0;
		DisplayMap.CleanData(false);
		_xmlDataParse.CleanData();
		DisplayMap.DestroyTheEnd(false);

		_gameMsgReceive.MeetList.Clear();
		_gameMsgReceive.CleanPlayerItem();

		_LoginController.GameCon.SetActive(false);
		_gameMsgReceive.Buff.transform.parent = _GamePanelController.transform.parent;
		_gameMsgReceive.Buff.RemoveAllBuffItem();
		
		_LoginController.LittleMap.SetActive(false);
		
		// EnterGame is called after GameCon and LittleMap have been deactivated and before the
		// SHORTCUTBAR message is sent.
		_LoginController.EnterGame();
		rcvMsgParam.msgType=UIMsgType.SHORTCUTBAR;
		uiToui(rcvMsgParam);
		DisplayMap.initflag = false;
		DisplayMap.mFlyToFight = false;
		DisplayMap.mOneSkill=0;
		DisplayMap.mIsDoTask=false;
		DisplayMap.mLastFindTargetID=0;
		DisplayMap.mLastFindTargetName=string.Empty;
		DisplayMap.mTmzcState=string.Empty;
		XmlDataParse.mIsFirstOpenTask=true;
		CloseTips();
		DestroyGuildTipsPanel();
		PanelOut(false);
		if(mTaskTips.activeSelf)
		{
			mTaskTips.SetActive(false);
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// Returns at once if the no-network prompt already exists or DisplayMap.mTarget is still set.
	/// Otherwise it stops in-game effects, closes the reconnect prompt, requests the no-network
	/// prompt and calls PanelOut(true).
	/// </summary>
	private void ShowNoNetworkTips()
	{
		if(noNetworkTipsPanel != null || DisplayMap.mTarget != null)
		{
			return;   
		}
		
		if(_LoginController.mBg!=null)
		{
			_LoginController.ShowStaticBG();
		}
		if(mNewFunctionTipsSpecial != null)
		{
			mNewFunctionTipsSpecial.DestroyTheEnd();
		}
		DisplayMap.ChangeMapLoading = false;
		_LoginController.mCheckNet=false;
		_tenLoopSound.GetComponent<AudioSource>().Stop();
		PlayDengLuSound();
		Msgparam rcvMsgParam=new Msgparam();	
		
		OplayerS.OpenOtherPlayer(false,true);
		
		if(DisplayMap.mVDDPreLoader != null)
		{
			DisplayMap.mVDDPreLoader.DestroyTheEnd();
			DisplayMap.mVDDPreLoader=null;
		}
		if(DisplayMap.ChangeCameraSize)
		{
			LoginController.startChange = false;
			UICamera.mainCamera.orthographicSize=1.0f;	
		}		

		// Closes the reconnect prompt before requesting the no-network prompt, so the two are not
		// open together.
		if(connectAgainTipsPanel != null)
		{
			ClosePanel(CONNECTAGAINTIPS);
		}
		
		if(noNetworkTipsPanel==null)
		{
			rcvMsgParam.msgType=UIMsgType.SHOWNONETWORKTIPS;		
			uiToui(rcvMsgParam);
		}
		
		if(smelterTipsPanel != null)
		{
			Destroy(smelterTipsPanel);
			smelterTipsPanel = null;
			if(_smelterTipsSound != null)
			{
				_smelterTipsSound.GetComponent<AudioSource>().Stop();
			}
		}
		
		if(itemTipPanel.gameObject.activeSelf)
		{
			itemTipPanel.gameObject.SetActive(false);
		}
		
		DisplayMap.mUpdatePos = false;
		DisplayMap.mIsOutHookPoint = false;
		DestroyGuildTipsPanel();
		PanelOut(true);
		
		OplayerS.CloseAllPanel();
	}
	
	//显示重连面板
	private void ShowConnectAgainTips()
	{
		// Shows only the static background, then calls m_Recieve.isSessionValid.
		if(_LoginController.mBg!=null)
		{
			_LoginController.ShowStaticBG();
		}
		m_Recieve.isSessionValid();
	}

	//进入重新连接
	private void GoConnectAgain()
	{
		// The clear handlers fire before the early return, so they run even when a reconnect
		// prompt already exists.
		ClearEventTrigger();
		if(connectAgainTipsPanel != null)
		{
			return;
		}	
		
		_LoginController.mCheckNet=false;
		GameCameraEffect.DestroyMapLoading();
		mDelayDialog = false;
		// Sets auto-login on and records the reconnect back state before the reconnect cleanup
		// runs.
		DisplayMap.mIsAutoLogin = true;
		mBackState = BackStateFromGame.BACK_STATE_CONNECTAGAIN;
		
		if(DisplayMap.ChangeCameraSize)
		{
			LoginController.startChange = false;
			UICamera.mainCamera.orthographicSize=1.0f;	
		}		
		Msgparam rcvMsgParam=new Msgparam();
		rcvMsgParam.msgType=UIMsgType.QUITRELIVEPANEL;		
		uiToui(rcvMsgParam);
		
		// Runs after the revive panel has been closed, and is followed by the loop sound stop and
		// the login sound.
		CleanConnectAgainData();
		_tenLoopSound.GetComponent<AudioSource>().Stop();
		PlayDengLuSound();
		if(_GamePanelController.gameObject.activeSelf)
        	{
        	    mShortcutBar.NewFunctionTip.OutTip();
        	}
	}
}
