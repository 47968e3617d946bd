using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Email数据类
/// </summary>
public class EmailData:IComparable {
	private int _index = 0;
	public int Index {
		get { return _index; }
		set { _index = value; }
	}
	private string _title = string.Empty;
	public string Title {
		get { return _title; }
		set { _title = value; }
	}
	private string _content = string.Empty;
	public string Content {
		get { return _content; }
		set { _content = value; }
	}
	private int _state = 0;		// 邮件状态
	public int State {
		get { return _state; }
		set { _state = value; }
	}
	private int _time = 0;
	public int Time {
		get { return _time; }
		set { _time = value; }
	}
	private int _type = 0;
	public int Type {
		get { return _type; }
		set { _type = value; }
	}
	
	public EmailData()
	{}
	
	#region IComparable 成员
	public int CompareTo(object right) {
		if(!(right is EmailData))
			throw new ArgumentException("参数必须为EmailData类型");
		// Sorts newest first: the argument's Time is compared against this one, so List.Sort puts
		// larger mailtime values before smaller ones.
		return ((EmailData)right).Time.CompareTo(this.Time);
	}
	#endregion
	
	public override string ToString()
	{
		return _title;
	}
}

public class EmailController : MonoBehaviour {
	
	public  GameObject mJiantou;
	public  GameObject mLingquButton;
	public  GameObject mScrollBg;
	public  GameObject mEmailContentPanel;
	public  GameObject mSelect;
	
	public  UISprite JiantouUp;
	public  UISprite JiantouDown;
	public UISprite mYiLingquButton;
	#region 信件数据
	private int mItemIndex = 0;								// 当前Item位置索引
	private List<EmailItem> mEmailItemList = new List<EmailItem>();
	private List<EmailData> mEmailDataList = new List<EmailData>();
	private int mIndex = 0;		//当前显示内容的Index
	private List<Dictionary<string, int>> mRewardList = new List<Dictionary<string, int>>();
	
	public List<UISprite> mItemSprite = new List<UISprite>();
	#endregion
	
	public Transform mItemTip;
	public Transform mRewardTran;
	public Transform mEmailListTran;
	public UIPanel mEmailListUIPanel;
	public UIPanel mContentUIPanel;
	public UIScrollBar mScrollBar;
	public UIScrollView mEmailListDragPanl;
	public UIScrollView mContentDragPanel;
	public UILabel mEmailContentLab;
	public UILabel mEmailContentTitleLab;
	public UILabel mEmailContentTimeLab;
	public UILabel IndexCount;
	public BoxCollider mContentBoxCol;
	
	public EmailItem mItem;
	public ItemTipPanel mItemTipPanel;
	public RewardItem mEmailRewardItem;
	
	//from id 标志，
	public int mFromID  = 0;
	
	private int total = 0;
	private int unread = 0;
	private int lastindex = 0;
	//是否正在loading
	public bool LeftLoading = true;
	private UIMsgReceive _uiMsgRec;
	private string mLingquMsg = string.Empty;
	
	void Start () {
		foreach(UISprite _sprite in mItemSprite)
		{
			if(_sprite != null)
				_sprite.atlas = Global.ItemAtlas;
		}
		_uiMsgRec = Global.mUIReceive.GetComponent<UIMsgReceive>();
		_uiMsgRec.JiaZai.SetActive(true);
		mEmailContentPanel.SetActive(false);
		mSelect.SetActive(false);
		mEmailListUIPanel.transform.localPosition = new Vector3(-245, -139, -1);
		mEmailListUIPanel.clipRange = new Vector4(252, -222f, 568, 500);
		mContentUIPanel.transform.localPosition = new Vector3(6, -62, -2);
		mContentUIPanel.clipRange = new Vector4(225f, -170, 450, 350);

		Global.mInterClient.OpenMail ();
	}
	
	void Update(){
		//动态更换箭头显示
		if(mEmailListDragPanl.enabled){
			if(mScrollBar.scrollValue>0.99f){
				JiantouUp.gameObject.SetActive(true);
				JiantouDown.gameObject.SetActive(false);
			}else if(mScrollBar.scrollValue<0.01f)
			{
				JiantouUp.gameObject.SetActive(false);
				JiantouDown.gameObject.SetActive(true);
			}else
			{
				JiantouUp.gameObject.SetActive(true);
				JiantouDown.gameObject.SetActive(true);
			}
			//动态生成和消失箭头
			if(JiantouUp.transform.localPosition.y < -60)
			{
				JiantouUp.transform.localPosition += new Vector3(0,1,0);
				JiantouUp.alpha -= Time.deltaTime;
			}
			else{
				JiantouUp.transform.localPosition = new Vector3(
					JiantouUp.transform.localPosition.x,
					-90,
					JiantouUp.transform.localPosition.z);
				JiantouUp.alpha = 1.0f;
			}
			
			if(JiantouDown.transform.localPosition.y > -650)
			{
				JiantouDown.transform.localPosition += new Vector3(0,-1,0);
				JiantouDown.alpha -= Time.deltaTime;
			}
			else{
				JiantouDown.transform.localPosition = new Vector3(
					JiantouDown.transform.localPosition.x,
					-620,
					JiantouDown.transform.localPosition.z);
				JiantouDown.alpha = 1.0f;
			}
		}else
		{
			JiantouUp.gameObject.SetActive(false);
			JiantouDown.gameObject.SetActive(false);
		}
		
		if(LeftLoading){
			if(_uiMsgRec.JiaZai.activeSelf){
				_uiMsgRec.JiaZai.transform.localPosition = new Vector3(_uiMsgRec.Windows_BG.transform.localPosition.x,0f,0f);
			}
		}
	}
	/// <summary>
	/// 获取邮件key数据
	/// </summary>
	/// <param name='param'>
	/// Parameter.
	/// </param>
	public void LoadEmail(object param)
	{
		mEmailDataList.Clear();
		mItemIndex = 0;
		List<Dictionary<string, int>> allEmail = (List<Dictionary<string, int>>)param;
		for(int i = 0; i<allEmail.Count; i++)
		{
			EmailData emailData = new EmailData();
			emailData.Index = allEmail[i]["index"];
			emailData.Time = allEmail[i]["mailtime"];
			emailData.Type = allEmail[i]["content_type"];
			emailData.State = allEmail[i]["istate"];
			mEmailDataList.Add(emailData);
		}
		mEmailDataList.Sort();
		EmailData temData = null;
		total = mEmailDataList.Count;
		for (int i = 0; i < mEmailDataList.Count; i++) {
			// Moves unread mails (State 0) ahead of read ones by swapping each unread entry one
			// slot toward the front, from the back down to i, so slot i ends up unread while any
			// unread mail is left behind it. The newest-first order within each group is kept.
			for(int j = mEmailDataList.Count - 1; j > i; j--){
				temData = mEmailDataList[j];
				if(mEmailDataList[j].State == 0 && mEmailDataList[j-1].State != 0){
					mEmailDataList[j] = mEmailDataList[j-1];
					mEmailDataList[j-1] = temData;
				}
			}
			// The unread counter is not reset here, so calling LoadEmail a second time adds to the
			// old count instead of replacing it. Slot i is counted once the swaps above have settled it.
			if(mEmailDataList[i].State == 0){
				unread = unread + 1;
			}
		}
		SetCountLabel();
		// One title request goes out per mail in sorted order. The list rows are only built when
		// the GetEmailTitle replies come back, so rows appear in reply order.
		for(int i = 0; i<mEmailDataList.Count; i++)
		{
			Global.mInterClient.GetMailTitle(mEmailDataList[i].Index);
			// Records the last requested mail so GetEmailTitle can tell when to hide the loading
			// indicator.
			if(i == mEmailDataList.Count - 1)
				lastindex = mEmailDataList[i].Index;
		}
		
		//超过7个需要滑动
		if(allEmail.Count > 7)
		{
			mEmailListDragPanl.enabled = true;
		}else
		{
			mEmailListDragPanl.enabled = false;
			// With zero mails no title reply will ever arrive, so the loading indicator has to be
			// cleared here.
			if(allEmail.Count == 0)
			{
				_uiMsgRec.JiaZai.transform.localPosition = new Vector3(0f,0f,0f);
				_uiMsgRec.JiaZai.SetActive(false);
				LeftLoading = false;
			}
		}
		
	}
	public void GetEmailTitle(object param)
	{
		Dictionary<string, object> data = (Dictionary<string, object>)param;
		if(data != null)
		{
			// State 100 marks a mail the server no longer has, so no row is built for it.
			if((int)data["istate"] == 100)
			{
				return;
			}
			foreach(EmailData emailData in mEmailDataList)
			{
				if(emailData.Index == (int)data["index"])
				{
					EmailItem item = GameObject.Instantiate(mItem) as EmailItem;
					if(item != null)
					{
						item.transform.parent = mEmailListTran;
						item.transform.localScale = Vector3.one;
						// Rows are 65 units apart, starting at -18. For example, the third row
						// (mItemIndex 2) sits at y = -148.
						item.transform.localPosition = new Vector3(0, mItemIndex * (-65) - 18, -1);
						UIButtonMessage button = item.GetComponent<UIButtonMessage>();
						if(button != null)
						{
							button.target = this.gameObject;
						}
						emailData.Title = (string)data["strTitle"];
						item.SetData(emailData.Time,emailData.Title,emailData.Index, emailData.Type, emailData.State,false);
						mEmailItemList.Add(item);
						mItemIndex++;
						break;
					}
				}
			}
			// The loop checks that lastindex exists in the data list, not that its reply has
			// arrived. Because of that, the first title reply already hides the loading indicator.
			foreach(EmailData emailData in mEmailDataList)
			{
				if(emailData.Index == lastindex)
				{
					_uiMsgRec.JiaZai.transform.localPosition = new Vector3(0f,0f,0f);
					_uiMsgRec.JiaZai.SetActive(false);
					LeftLoading = false;
					break;
				}
			}
		}
	}
	
	public void GetEmailContent(object param)
	{
		mContentUIPanel.GetComponent<UIScrollView>().restrictWithinPanel = true;
		mRewardList.Clear();
		Dictionary<string, object> data = (Dictionary<string, object>)param;
		if(data != null)
		{
			float moveDistance = 0;
			bool isMove = false;
			foreach(Transform trans in mEmailListTran)
			{
				EmailItem item = trans.GetComponent<EmailItem>();
				if(item != null)
				{
					if(item.mIndex == (int)data["index"])
					{
						// The mail disappeared on the server, so its row is removed. Rows further
						// down in this same loop are shifted up by one 65-unit slot.
						if((int)data["istate"] == 100)
						{
							mItemIndex--;
							//向上移动
							moveDistance = trans.localPosition.y;
							isMove = true;
							mEmailContentPanel.SetActive(false);
							mEmailItemList.Remove(item);
							total = total - 1;
							SetCountLabel();
							Destroy(trans.gameObject);
							mSelect.SetActive(false);
							
							Global.Alert("该邮件不存在，打开失败！");
						}else
						{
							mEmailContentLab.text = (string)data["strContent"];
							// recivetime is read as seconds since the Unix epoch. Because the
							// epoch is first converted to local time, the date shown follows the
							// device's time zone.
							DateTime startTime = new DateTime(1970,1,1,0,0,0,0);
							DateTime localTime = startTime.ToLocalTime();
							DateTime recvTime = localTime.AddSeconds((Int32)data["recivetime"]);
							mEmailContentTimeLab.text = recvTime.Year.ToString() + " / " + recvTime.Month.ToString() + " / " + recvTime.Day.ToString();
							item.SetData(item.mTime, item.mTitle, item.mIndex, item.mType, (int)data["istate"],true);
							
							// Clears the highlight from the one previously selected row, so only
							// one row is selected at a time.
							foreach(EmailItem _em in mEmailItemList){
								if(_em.mIsSelected && _em.mIndex != item.mIndex){
									_em.SetData(_em.mTime, _em.mTitle,_em.mIndex,_em.mType,_em.mState,false);
									break;
								}
							}
							
							item.mItemBgSpList[0].spriteName = "xuanzhongkuang";
							List<Dictionary<string, int>> items = (List<Dictionary<string, int>>)data["items"];
							if(items != null)
							{
								if(items.Count == 0)
								{
									mLingquButton.SetActive(false);
									mYiLingquButton.gameObject.SetActive(false);
									_uiMsgRec.JiaZai.SetActive(false);
									CancelInvoke("SetContentClick");
									Invoke("SetContentClick",0.5f);
									return;
								}
								//加载附件
								mRewardList = items;
								for(int i =0; i<items.Count ; i++)
								{
									// At most 21 attachments are built (i = 0..20); anything
									// beyond that is ignored.
									if(i > 20)
										break;
									RewardItem rwditem = GameObject.Instantiate(mEmailRewardItem) as RewardItem;
									if(rwditem != null)
									{
										rwditem.transform.parent = mRewardTran;
										
										
										// Spacing and scale shrink as the attachment count grows
										// so the row keeps about the same width. For example, 5
										// items at a step of 105 put the last item at x = 420, and
										// 8 items at a step of 60 put it at x = 420 as well.
										if(items.Count <= 5)//5个以内
										{
											rwditem.transform.localPosition = new Vector3(105 * i, 0, -1);
											rwditem.transform.localScale = Vector3.one;
										}
										else if(items.Count == 6)
										{
											rwditem.transform.localPosition = new Vector3(90 * i, -8, -1);
											rwditem.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
										}
										else if(items.Count == 7)
										{
											rwditem.transform.localPosition = new Vector3(75* i, -15, -1);
											rwditem.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
										}
										else if(items.Count == 8)
										{
											rwditem.transform.localPosition = new Vector3(60 * i,- 23,  -1);
											rwditem.transform.localScale = new Vector3(0.55f,0.55f, 0.55f);
										}
										else if(items.Count == 9)
										{
											rwditem.transform.localPosition = new Vector3(65 * i, -20, -1);
											rwditem.transform.localScale = new Vector3(0.6f,0.6f,0.6f);
										}
										else if(items.Count == 10)
										{
											rwditem.transform.localPosition = new Vector3(55 * i, -25, -1);
											rwditem.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
										}
										else{
											// From 11 items on, the layout wraps into rows of 10.
											// For example, item 13 goes to column 3, row 1, which
											// is x = 165, y = -55.
											int column = 0;int row = 0;
											column = i % 10;row = i / 10;
											rwditem.transform.localPosition =  new Vector3(55 * column, -55 * row, -1);
											rwditem.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
										}
																				
										UIButtonMessage button = rwditem.GetComponent<UIButtonMessage>();
										if(button != null)
										{
											button.target = this.gameObject;
										}
										
										int typeId = items[i]["type_id"];
										
										if(Global.mInterClient.mItemDesp2.ContainsKey(typeId))
										{
											int iconid = Global.mInterClient.mItemDesp2[typeId].mIconID;
											string iconPath = "data/i/" + ToolsID2String.tran(iconid) + ".png";
											rwditem.SetData(iconPath, string.Empty, Global.mInterClient.mItemDesp2[typeId].mName, items[i]["num"].ToString(), typeId);
											
										}else
										{
											// The item description is not cached yet, so it is
											// requested and UpdateReward retries after 0.5 s. The
											// cancel call keeps only one retry pending at a time.
											Global.mInterClient.GetItemDesp(typeId, string.Empty);
											CancelInvoke("UpdateReward");
											Invoke("UpdateReward", 0.5f);
										}
									}
								}
							}else
							{
								mLingquButton.SetActive(false);
								mYiLingquButton.gameObject.SetActive(false);
								_uiMsgRec.JiaZai.SetActive(false);
								CancelInvoke("SetContentClick");
								Invoke("SetContentClick",0.5f);
								return;
							}
						}
						// Stops at the matched row, unless it was removed: then the rows after
						// it are moved up.
						if(!isMove)
							break;
					}else if(isMove){//位置向上移动
						if(trans.localPosition.y < moveDistance)
						{
							trans.localPosition += new Vector3(0, 65, 0);
						}
					}
				}
			}

			_uiMsgRec.JiaZai.SetActive(false);
		}
		// The content label is re-measured after a short delay, presumably so the layout has
		// settled before SetContentClick checks the collider size.
		CancelInvoke("SetContentClick");
		Invoke("SetContentClick",0.5f);
	}
	/// <summary>
	/// 邮件内容scroll view刷新
	/// </summary>
	void SetContentClick()
	{
		// Turning the label off and on again makes the scroll view recompute its bounds.
		mEmailContentLab.gameObject.SetActive(false);
		// Scrolling and the scroll bar are enabled only when the content is taller than 286 units.
		if(mContentBoxCol.size.y > 286)
		{
			mContentBoxCol.enabled = true;
			mContentDragPanel.verticalScrollBar.gameObject.SetActive(true);
		}else
		{
			mContentBoxCol.enabled = false;
			mContentDragPanel.verticalScrollBar.gameObject.SetActive(false);
		}
		mEmailContentLab.gameObject.SetActive(true);
	}
	/// <summary>
	/// 邮件附件刷新
	/// </summary>
	void UpdateReward()
	{
		int i = 0;
		if(mRewardList.Count > 0)
		{
			foreach(Transform trans in mRewardTran)
			{
				RewardItem item = trans.GetComponent<RewardItem>();
				// Attachment children are matched to mRewardList by child order. This relies on
				// the children being created in the same order as the items.
				if(item != null && mRewardList.Count > i)
				{
					int typeId = mRewardList[i]["type_id"];
					// Items that already have an icon url are skipped. Only the ones that were
					// missing a description are filled in.
					if(string.IsNullOrEmpty(item.mUrl))
					{
						if(Global.mInterClient.mItemDesp2.ContainsKey(typeId))
						{
							int iconid = Global.mInterClient.mItemDesp2[typeId].mIconID;
							string iconPath = "data/i/" + ToolsID2String.tran(iconid) + ".png";
							item.SetData(iconPath, string.Empty, Global.mInterClient.mItemDesp2[typeId].mName,mRewardList[i]["num"].ToString(), typeId);
						}else
						{
							Global.mInterClient.GetItemDesp(typeId, string.Empty);
							CancelInvoke("UpdateReward");
							Invoke("UpdateReward", 0.5f);
						}
						
					}
					i++;
				}
			}
		}
	}
	/// <summary>
	/// 动态添加email，添加功能限制邮件总数
	/// </summary>
	/// <param name='param'>
	/// Parameter.
	/// </param>
	public void AddEmail(object param)
	{
		Dictionary<string, object> data = (Dictionary<string, object>)param;
		if(data == null)
			return;
		EmailData emailData = new EmailData();
		emailData.Index = (int)data["index"];
		emailData.Type = (int)data["content_type"];
		emailData.Title = (string)data["strTitle"];
		emailData.State = 0;
		// A new mail goes on top: its data goes to index 0 and every existing row moves down one
		// 65-unit slot.
		mEmailDataList.Insert(0, emailData);
		foreach(Transform trans in mEmailListTran)
		{
			//向下移动
			trans.localPosition -= new Vector3(0, 65, 0);
		}
		
		EmailItem item = GameObject.Instantiate(mItem) as EmailItem;
		if(item != null)
		{
			item.transform.parent = mEmailListTran;
			item.transform.localScale = Vector3.one;
			item.transform.localPosition = new Vector3(0, -18, -1);
			UIButtonMessage button = item.GetComponent<UIButtonMessage>();
			if(button != null)
			{
				button.target = this.gameObject;
			}
			emailData.Title = (string)data["strTitle"];
			// Time is never set for mails added live, so it stays 0.
			item.SetData(emailData.Time,emailData.Title,emailData.Index, emailData.Type, emailData.State,false);
			if(emailData.State == 0)
			{
				unread = unread + 1;
			}
			total = total + 1;
			SetCountLabel();
			mEmailItemList.Add(item);
			mItemIndex++;
		}
		
	}
	/// <summary>
	/// 删除多餘的邮件
	/// </summary>
	/// <param name='param'>
	/// Parameter.
	/// </param>
	public void DeleteEmail(object param)
	{
		Dictionary<string, object> data = (Dictionary<string, object>)param;
		if(data == null)
			return;
		List<int> deletelist = (List<int>)data["index"];
		if(deletelist != null && deletelist.Count > 0)
		{
			for(int i=0;i<deletelist.Count;i++)
			{
				bool isMove = false;
				float moveDistance = 0;
				
				// Each pass removes at most one row and pulls the rows below it up by one slot.
				// Doing one pass per index keeps positions consistent when several mails are
				// deleted.
				foreach(Transform trans in mEmailListTran)
				{
					EmailItem item = trans.GetComponent<EmailItem>();
					if(item != null && item.mIndex == deletelist[i])
					{
						//邮件状态为0则刷新提示
						if(item.mState == 0){
							// The unread and total counters are clamped so they never go below
							// zero.
							if(unread>=1){
								unread = unread - 1;
							}else{
								unread = 0;
							}

							//小地图新邮件提醒
							if(_uiMsgRec!= null){
								int remnum = 0;
								// Keeps the mail count shown on the minimap badge in step. If that
								// label does not parse as a number, the value stays 0 and the
								// badge is left unchanged.
								int.TryParse(_uiMsgRec.Rotary._LeftTopController.mEmailNumLab.text, out remnum);
								if(remnum>0){
									remnum -= 1;
									_uiMsgRec.Rotary._LeftTopController.mEmailNumLab.text = remnum.ToString();
									_uiMsgRec.littleMap.SetActivityParam();
									Dictionary<string,bool> activityParam = new Dictionary<string, bool>();
									// msgType 5 carries whether any new mail remains; it is false
									// once the count reaches 0.
									if(remnum == 0){
										activityParam.Add("EMail", false);
									}else{
										activityParam.Add("EMail", true);}

									InterSource.Msgparam msgparam = new InterSource.Msgparam();
									msgparam.msgType = UIMsgType.SETLEFTACTIVITYLIST;
									msgparam.param = activityParam;
									_uiMsgRec.uiToui(msgparam);
								}
							}
						}

						if(total>=1){
							total = total - 1;
						}else{
							total = 0;
						}
						SetCountLabel();
						mEmailItemList.Remove(item);
						moveDistance = trans.localPosition.y;
						isMove = true;
						Destroy(trans.gameObject);
					}
					else if(isMove){//位置向上移动
						if(trans.localPosition.y < moveDistance)
						{
							trans.localPosition += new Vector3(0, 65, 0);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// 领取邮件，邮件状态修改
	/// </summary>
	/// <param name='param'>
	/// Parameter.
	/// </param>
	public void SuccessLingqu(object param)
	{
		Dictionary<string, int> data = (Dictionary<string, int>)param;
		// openstate 100 means the claim succeeded. Only then is the row's state updated.
		if(data != null && data["openstate"] == 100)
		{
			foreach(Transform trans in mEmailListTran)
			{
				EmailItem item = trans.GetComponent<EmailItem>();
				//改变数据状态
				if(item != null && item.mIndex == data["index"])
				{
					item.SetData(item.mTime, item.mTitle, item.mIndex, item.mType, data["mailnewstate"], item.mIsSelected);
					//改变左侧按钮显示
					if(item.mIsSelected)
					{
						mLingquButton.SetActive(false);
						mYiLingquButton.gameObject.SetActive(true);
						mYiLingquButton.transform.localScale = new Vector3(mYiLingquButton.transform.localScale.x,mYiLingquButton.transform.localScale.y,1f);
						break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 邮件item选中，触发响应按钮
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	void ClickEmail(GameObject sender)
	{
		mItemTip.gameObject.SetActive(false);
		// The tip may have been reparented under an attachment that is about to be destroyed, so
		// it is moved back under this object first.
		mItemTip.parent = this.transform;
		mContentUIPanel.transform.localPosition = new Vector3(6, -62, -2);
		mContentUIPanel.GetComponent<UIScrollView>().restrictWithinPanel = false;
		SpringPanel _spring = mContentUIPanel.GetComponent<SpringPanel>();
		if(_spring != null){
			// Removes any leftover spring motion so the content panel snaps back to its reset
			// position.
			Destroy(_spring);
		}
		mYiLingquButton.MakePixelPerfect();
		mContentBoxCol.enabled = false;
		iTween.Stop(mEmailContentTitleLab.gameObject);
		for(int i = 0; i < mEmailItemList.Count; i++)
		{
			//复位其他item按钮背景
			mEmailItemList[i].SetItemBg();
		}
		mEmailContentTitleLab.transform.localPosition = Vector3.zero;
		
		if(sender != null)
		{
			//清除上次显示的物品
			foreach(Transform trans in mRewardTran)
			{
				Destroy(trans.gameObject);
			}
			
			_uiMsgRec.JiaZai.transform.position = mEmailContentLab.transform.position;
			_uiMsgRec.JiaZai.transform.localPosition = new Vector3(_uiMsgRec.JiaZai.transform.localPosition.x + 240,_uiMsgRec.JiaZai.transform.localPosition.y - 200, 0);
			
			_uiMsgRec.JiaZai.SetActive(true);
			mContentUIPanel.transform.localPosition = new Vector3(0, -127, -2);
			mContentUIPanel.clipRange = new Vector4(235.5f, -148f, 503.4f, 308);
			mContentUIPanel.clipOffset = Vector2.zero;
			mSelect.SetActive(true);
			mEmailContentPanel.SetActive(true);
			mSelect.transform.localPosition = new Vector3(sender.transform.localPosition.x, sender.transform.localPosition.y, -7);

			EmailItem item = sender.GetComponent<EmailItem>();
			if(item != null)
			{
				mIndex = item.mIndex;
				if(item.mType == 1)		// 类型为奖励
				{
					// For a reward mail, states 0 and 1 still allow claiming. Any other state
					// shows the already-claimed marker.
					if(item.mState == 0 || item.mState == 1)	// 未领取
					{
						mLingquButton.SetActive(true);
						mYiLingquButton.gameObject.SetActive(false);
					}else
					{
						mLingquButton.SetActive(false);
						mYiLingquButton.gameObject.SetActive(true);
					}
				}else
				{
					mLingquButton.SetActive(false);
					mYiLingquButton.gameObject.SetActive(false);
				}
				
				// Opening an unread mail counts as reading it, but only on the client side; the
				// row state changes later, when the content reply arrives.
				if(item.mState == 0){
					if(unread>=1){
						unread = unread - 1;
					}else{
						unread = 0;
					}
					SetCountLabel();

					//小地图新邮件提醒
					if(_uiMsgRec!= null){
						int remnum = 0;
						int.TryParse(_uiMsgRec.Rotary._LeftTopController.mEmailNumLab.text, out remnum);
						if(remnum>0){
							remnum -= 1;
							_uiMsgRec.Rotary._LeftTopController.mEmailNumLab.text = remnum.ToString();
							_uiMsgRec.littleMap.SetActivityParam();
							Dictionary<string,bool> data = new Dictionary<string, bool>();
							if(remnum == 0){
								data.Add("EMail", false);
							}else{
								data.Add("EMail", true);}

							InterSource.Msgparam msgparam = new InterSource.Msgparam();
							msgparam.msgType = UIMsgType.SETLEFTACTIVITYLIST;
							msgparam.param = data;
							_uiMsgRec.uiToui(msgparam);
						}
					}
				}
				
				item.mItemBgSpList[0].spriteName = "xuanzhongkuang";
				mEmailContentTitleLab.text = item.mTitle;
				Global.mInterClient.GetMailData(item.mIndex);
				UIFont _font = mEmailContentTitleLab.font;
				if(_font == null)
					_font = Resources.Load("GameController/Font/A750-14",typeof(UIFont)) as UIFont;
				if(_font != null)
				{
					CancelInvoke("MoveTitle");
					int _width = mEmailContentTitleLab.width;
					// Titles wider than 500 units scroll. Shorter titles are centred; for example,
					// a 300-wide title is offset by (500 - 300) / 2 = 100.
					if(_width > 500)
					{
						Invoke("MoveTitle",0.5f);
					}else
					{
						int _space = 500 - _width;
						mEmailContentTitleLab.transform.localPosition = new Vector3(_space / 2,0f,0f);
					}
				}
			}
		}
	}
	/// <summary>
	/// 左侧大标题移动
	/// </summary>
	void MoveTitle()
	{
		UIFont _font = mEmailContentTitleLab.font;
		if(_font == null)
			_font = Resources.Load("GameController/Font/A750-14",typeof(UIFont)) as UIFont;
		if(_font != null)
		{
			int _width = mEmailContentTitleLab.width;
			if(_width > 500)
			{
				mEmailContentTitleLab.transform.localPosition = Vector3.zero;
				//移动距离
				int _moveDis = _width - 500 + 56;
				//移动时间
				float _time = (float)_moveDis/20;
				iTween.MoveTo(mEmailContentTitleLab.gameObject,
								iTween.Hash("position",new Vector3(- _moveDis,0f,0f),
			              				"time", _time,
			              				"islocal", true,
										"EaseType", iTween.EaseType.linear,
										"oncomplete", "MoveOver",
										"oncompletetarget", this.gameObject
				                   ));
			}else
			{
				int _space = 500 - _width;
				mEmailContentTitleLab.transform.localPosition = new Vector3(_space / 2,0f,0f);
			}
		}
	}
	
	void MoveOver()
	{
		CancelInvoke("MoveTitle");
		// After each scroll finishes, the title waits 3 s, then jumps back to the start and
		// scrolls again. This repeats until the next click stops it.
		Invoke("MoveTitle",3f);
	}
	
	/// <summary>
	/// 领取按钮，发送领取物品指令
	/// </summary>
	void Lingqu()
	{
		// The claim request is sent only while the claim button is visible, so a hidden button
		// cannot trigger it.
		if(mLingquButton.activeSelf){
			Global.mInterClient.GetMailItem(mIndex);
		}
	}
	/// <summary>
	/// 显示物品tips
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	public void ShowItemTips(GameObject sender)
	{
		if(sender != null)
		{
			RewardItem rct_item = sender.GetComponent<RewardItem>();
			// Attachments still waiting for their description have no name, so no tip is shown for
			// them.
			if(rct_item != null && !string.IsNullOrEmpty(rct_item.mName))
			{
				mItemTipPanel.Init(null, rct_item.mTypeID, string.Empty, true, true, -1);
				mItemTip.transform.parent = rct_item.transform;
				mItemTip.localPosition = new Vector3(48,-48,0);
				mItemTipPanel.mTargetTip = mItemTip.gameObject;
				mItemTip.gameObject.SetActive(true);
			}
		}
	}

	void SetCountLabel(){
		// The unread count is drawn in green using NGUI's inline colour tags.
		IndexCount.text = "[00ff00]" + unread.ToString() + "[-] / " + total.ToString();
	}
}
