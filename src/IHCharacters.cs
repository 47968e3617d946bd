/*
 * Runs the panel. A state message split on '_' becomes an IHState whose counts, day, guild and
 * countdown fill labels and whose event strings drive four buttons. After the labels are set, it
 * asks the server about each of up to six seat holders in turn, waiting for UpdatePlayerShow or a
 * timeout before moving on. It then hands each seat's data to its IHCharacter or marks the seat
 * vacant. MsgProcessing keeps new state messages out until that chain ends, and UpdateImageShow
 * passes each arriving image to all six seats.
 */
using UnityEngine;

/// <summary>
/// Parsed state message. Its names may be empty strings, which the chain treats as vacant seats;
/// leftTime is the countdown in seconds, with -1 and 0 as special values.
/// </summary>
public class IHState {
	public bool isConquer;
	public string worshipNum;
	public int leftTime;
	public string conquerDay;
	public string guildName;
	public string chengzhuName;
	public string chengzhuFurenName;
	public string zuohufaName;
	public string youhufaName;
	public string dajiangjunName;
	public string yuanshuaiName;

	public string mbczEvent; // 膜拜城主
	public string czflEvent; // 城主福利
	public string ghjlEvent; // 公会奖励
	public string sqgcEvent; // 申请攻城
}

public class ImperialHegemony : MonoBehaviour {
	public GameObject conquerDay;
	public GameObject guildName;

	public GameObject help;

	public GameObject worship;
	public GameObject lordBenefit;
	public GameObject award;
	public GameObject applyFight;

	public GameObject lord;
	public GameObject lordWife;
	public GameObject leftHufa;
	public GameObject rightHufa;
	public GameObject general;
	public GameObject marshal;

	public GameObject leftTime;
	public GameObject worshipNum;
	public GameObject openTip;
	public GameObject helpPanel;

	public GameObject bg;

	public Texture nakedMan;
	public Texture nakedWomen;

	public int mFromID;

	/// <summary>
	/// Latest parsed state, or null before the first message or after one that failed to parse; the
	/// buttons, the countdown and GetLordName read it.
	/// </summary>
	private IHState lastState;
	/// <summary>
	/// Seconds since the countdown last ticked.
	/// </summary>
	float time = 0;
	/// <summary>
	/// Also stays true while the six player-info replies come in one by one; cleared only by
	/// PlayerInfoLoadDone or a failed parse. A reply that does not come is given up after
	/// PLAYER_INFO_WAIT seconds.
	/// </summary>
	bool MsgProcessing = false; // 处理皇城争霸信息时，任何接受到的皇城争霸信息都不被处理

	void Start() {
		UIEventListener.Get(worship).onClick = OnWorkshipClick;
		UIEventListener.Get(applyFight).onClick = OnApplyAttackClick;

		UIEventListener.Get(award).onClick = OnGuildAwardClick;
		UIEventListener.Get(lordBenefit).onClick = OnLordBenefitClick;
		UIEventListener.Get(bg).onClick = OnBgClick;

		UIEventListener.Get(help).onClick = OnHelpClick;

		// 传值
		lord.GetComponent<IHCharacter>().imperialHegemony = this;
		// Must run before any seat is clicked or loaded, since each seat reads this reference.
		lordWife.GetComponent<IHCharacter>().imperialHegemony = this;
		leftHufa.GetComponent<IHCharacter>().imperialHegemony = this;
		rightHufa.GetComponent<IHCharacter>().imperialHegemony = this;
		general.GetComponent<IHCharacter>().imperialHegemony = this;
		marshal.GetComponent<IHCharacter>().imperialHegemony = this;
	}

	// 剩余时间
	void Update() {
		// 游戏启动打开APP时，lastState为空
		if (lastState != null && lastState.leftTime > 0) {
			time += Time.deltaTime;
			// Uses strictly more than one second and then resets to 0, so each tick takes slightly
			// over a second. At zero it calls RequestUIRefresh instead of showing 00:00:00.
			if (time > 1) {
				lastState.leftTime -= 1;
				if (lastState.leftTime <= 0) {
					RequestUIRefresh();
				}
				else {
					SetLeftTime(lastState.leftTime);
				}
				time = 0;
			}
		}
	}

	void OnHelpCloseClick() {
		helpPanel.SetActive(false);
	}

	/// <summary>
	/// A background click only closes help.
	/// </summary>
	void OnBgClick(GameObject obj) {
		helpPanel.SetActive(false);
	}

	void OnHelpClick(GameObject obj) {
		if (helpPanel.activeSelf) {
			helpPanel.SetActive(false);
		}
		else {
			helpPanel.SetActive(true);
		}
	}

	// 膜拜城主
	void OnWorkshipClick(GameObject obj) {
		// Before any state has arrived, no button does anything.
		if (lastState != null) {
			// Each action button sends only when the state carries its own event.
			if (!string.IsNullOrEmpty(lastState.mbczEvent)) {
				// The event goes to the server under WarKing, and then the UI receives
				// WINODW_RECEIVE directly.
				Global.mInterClient.IconTalk("WarKing", string.Empty, lastState.mbczEvent);

				InterSource.Msgparam msgParam = new InterSource.Msgparam();
				msgParam.msgType = InterMsg.InterMessageType.WINODW_RECEIVE;
				Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(msgParam);
			}
		}
	}

	// 公会申请攻城
	void OnApplyAttackClick(GameObject obj) {
		if (lastState != null) {
			if (!string.IsNullOrEmpty(lastState.sqgcEvent)) {
				Global.OpenCloseSound();
				Global.mInterClient.IconTalk("WarKing", string.Empty, lastState.sqgcEvent);

				InterSource.Msgparam msgParam = new InterSource.Msgparam();
				msgParam.msgType = InterMsg.InterMessageType.WINODW_RECEIVE;
				Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(msgParam);
			}
		}
	}

	// 公会奖励
	void OnGuildAwardClick(GameObject obj) {
		if (lastState != null) {
			if (!string.IsNullOrEmpty(lastState.ghjlEvent)) {
				Global.OpenCloseSound();
				Global.mInterClient.IconTalk("WarKing", string.Empty, lastState.ghjlEvent);

				InterSource.Msgparam msgParam = new InterSource.Msgparam();
				msgParam.msgType = InterMsg.InterMessageType.WINODW_RECEIVE;
				Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(msgParam);
			}
		}
	}

	// 城主福利
	void OnLordBenefitClick(GameObject obj) {
		if (lastState != null) {
			if (!string.IsNullOrEmpty(lastState.czflEvent)) {
				Global.OpenCloseSound();
				Global.mInterClient.IconTalk("WarKing", string.Empty, lastState.czflEvent); // 城主福利

				InterSource.Msgparam msgParam = new InterSource.Msgparam();
				msgParam.msgType = InterMsg.InterMessageType.WINODW_RECEIVE;
				Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(msgParam);
			}
		}
	}


	public void UpdateMainUI(string msg) {
		// A message that arrives while the last one is still being worked through is dropped, not
		// queued.
		if (MsgProcessing) {
			return;
		}
		MsgProcessing = true;


		// A failed parse still replaces lastState with null, which disables the buttons and the
		// countdown until the next good message.
		lastState = ParseMsg(msg);
		if (lastState == null) {
			MsgProcessing = false;
			return;
		}
		SetPartUI(lastState);

		// Labels update at once; the seats update only after all six slots are resolved.
		GetInterGhostArray(lastState, PlayerInfoLoadDone);
	}


	/// <summary>
	/// Slot order is 0 lord, 1 lordWife, 2 leftHufa, 3 rightHufa, 4 general, 5 marshal.
	/// </summary>
	InterMsg.InterGhost[] interGhosts = new InterMsg.InterGhost[6];
	System.Action playInfoLoadCompleted;

	string[] playerNames = new string[6];
	/// <summary>
	/// Index of the seat whose reply is awaited; UpdatePlayerShow and SkipPlayerInfo both move it
	/// on.
	/// </summary>
	int curLoadGhost = -1;

	void GetInterGhostArray(IHState state, System.Action completed) {
		playInfoLoadCompleted = completed;

		// 清空ghost列表
		for (int i = 0; i < interGhosts.Length; i++) {
			interGhosts[i] = null;
		}

		for (int i = 0; i < playerNames.Length; i++) {
			playerNames[i] = null;
		}


		// Empty names stay null and are skipped without a request. The message lists yuanshuaiName
		// before dajiangjunName, but here dajiangjun goes to slot 4 and yuanshuai to slot 5.
		if (!string.IsNullOrEmpty(state.chengzhuName)) {
			playerNames[0] = state.chengzhuName;
		}

		if (!string.IsNullOrEmpty(state.chengzhuFurenName)) {
			playerNames[1] = state.chengzhuFurenName;
		}

		if (!string.IsNullOrEmpty(state.zuohufaName)) {
			playerNames[2] = state.zuohufaName;
		}

		if (!string.IsNullOrEmpty(state.youhufaName)) {
			playerNames[3] = state.youhufaName;
		}

		if (!string.IsNullOrEmpty(state.dajiangjunName)) {
			playerNames[4] = state.dajiangjunName;
		}

		if (!string.IsNullOrEmpty(state.yuanshuaiName)) {
			playerNames[5] = state.yuanshuaiName;
		}

		curLoadGhost = 0;
		TryGetPlayerInfo(curLoadGhost); // 请求角色信息（接收服务器的数据）
	}

	/// <summary>
	/// Requests one player at a time; the next goes out only when UpdatePlayerShow gets the reply
	/// for the current name, or PLAYER_INFO_WAIT seconds later without it. Empty names are skipped
	/// at once, and index 6 ends the chain.
	/// </summary>
	void TryGetPlayerInfo(int playinfoIndex) {
		// Cancels the previous seat's timeout, so a reply that arrived in time cannot also skip
		// the next seat.
		CancelInvoke("SkipPlayerInfo");
		if (playinfoIndex >= 6) {
			if (playInfoLoadCompleted != null) { // 处理完interGhosts集合上的ghost，把皇城争霸图片上添加角色
				playInfoLoadCompleted();
			}
			return;
		}


		// 取当前角色的信息
		if (playerNames[playinfoIndex] != null) { // 等UpdatePlayerShow收到角色信息，再更新interGhosts集合上的ghost
			Global.mInterClient.InfoPlayer(playerNames[playinfoIndex]);
			// The server does not answer for a player it cannot describe; that slot stays vacant.
			Invoke("SkipPlayerInfo", PLAYER_INFO_WAIT);
		}
		else { // 为空，表示不计数，继续下一个

			curLoadGhost++; // 跳过：名字为空
			TryGetPlayerInfo(curLoadGhost);
		}
	}

	/// <summary>Seconds to wait for a player's reply before the chain goes on without him.</summary>
	const float PLAYER_INFO_WAIT = 5f;

	/// <summary>
	/// Timeout: the seat's entry stays null, so it shows as vacant.
	/// </summary>
	void SkipPlayerInfo() {
		curLoadGhost++;
		TryGetPlayerInfo(curLoadGhost);
	}


	// 4、修改皇城争霸图片上的角色
	void PlayerInfoLoadDone() {

		for (int i = 0; i < interGhosts.Length; i++) {
			// Non-null data loads the seat. Null, from an empty name, a timeout or an ID missing
			// from the map, makes it vacant. A seat still busy with its last load ignores new
			// data.
			if (interGhosts[i] != null) {

				switch (i) {
					case 0:
						lord.GetComponent<IHCharacter>().LoadCharacter(playerNames[i], interGhosts[i]);
						break;
					case 1:
						lordWife.GetComponent<IHCharacter>().LoadCharacter(playerNames[i], interGhosts[i]);
						break;
					case 2:
						leftHufa.GetComponent<IHCharacter>().LoadCharacter(playerNames[i], interGhosts[i]);
						break;
					case 3:
						rightHufa.GetComponent<IHCharacter>().LoadCharacter(playerNames[i], interGhosts[i]);
						break;
					case 4:
						general.GetComponent<IHCharacter>().LoadCharacter(playerNames[i], interGhosts[i]);
						break;
					case 5:
						marshal.GetComponent<IHCharacter>().LoadCharacter(playerNames[i], interGhosts[i]);
						break;
				}
			}
			else {
				switch (i) {
					case 0:
						lord.GetComponent<IHCharacter>().SetEmptyCharater();
						break;
					case 1:
						lordWife.GetComponent<IHCharacter>().SetEmptyCharater();
						break;
					case 2:
						leftHufa.GetComponent<IHCharacter>().SetEmptyCharater();
						break;
					case 3:
						rightHufa.GetComponent<IHCharacter>().SetEmptyCharater();
						break;
					case 4:
						general.GetComponent<IHCharacter>().SetEmptyCharater();
						break;
					case 5:
						marshal.GetComponent<IHCharacter>().SetEmptyCharater();
						break;
				}
			}
		}

		// Only from here on is a new state message accepted again.
		MsgProcessing = false;
	}

	// 3、接收到角色信息
	public void UpdatePlayerShow(string targetName, uint targetID) {
		// Replies outside a chain, or for a name other than the current seat's, are ignored. The
		// guard also keeps curLoadGhost, which is 6 when the chain ends, from being used as an
		// index.
		if (!MsgProcessing) {
			return;
		}

		if (targetName == playerNames[curLoadGhost]) {
			// A null result here leaves the seat vacant.
			interGhosts[curLoadGhost] = GetPlayer(targetID);
			curLoadGhost++;
			TryGetPlayerInfo(curLoadGhost);
		}
	}

	// 2、接收到文字信息
	IHState ParseMsg(string msg) {
		string[] values = msg.Split('_');
		// Needs at least 14 fields, and extra ones are ignored.
		if (values == null || values.Length < 14) {
			return null;
		}

		IHState state = new IHState();
		state.guildName = values[0];
		if (state.guildName == null) {
			state.isConquer = false;
		}
		else {
			state.isConquer = true;
		}
		state.worshipNum = values[1];
		state.conquerDay = values[2];
		state.chengzhuName = values[3];
		state.chengzhuFurenName = values[4];
		state.zuohufaName = values[5];
		state.youhufaName = values[6];
		state.yuanshuaiName = values[7];
		state.dajiangjunName = values[8];

		int lTime = 0;
		// An unparsable time becomes 0, which shows the opened notice.
		int.TryParse(values[9], out lTime);
		state.leftTime = lTime;

		state.mbczEvent = values[10];
		state.czflEvent = values[11]; // 城主福利
		state.ghjlEvent = values[12]; // 公会奖励
		state.sqgcEvent = values[13]; // 申请攻城
		// Cuts sqgcEvent at its first '?', so "ab?cd" becomes "ab"; a '?' at position 0 leaves the
		// string as it is.
		int index = state.sqgcEvent.IndexOf("?");
		if (index > 0) {
			state.sqgcEvent = state.sqgcEvent.Substring(0, index);
		}

		return state;
	}

	public void RequestUIRefresh() {
		// Sends the fixed event "100" under WarKing; the countdown calls it on reaching zero.
		Global.mInterClient.IconTalk("WarKing", string.Empty, "100");
	}

	public void SetPartUI(IHState state) {
		if (state == null) {
			return;
		}
		// A missing count or day shows as "0".
		string initvalue = "0";

		if (state.worshipNum != null) {
			worshipNum.GetComponent<UILabel>().text = state.worshipNum;
		}
		else {
			worshipNum.GetComponent<UILabel>().text = initvalue;
		}


		if (state.conquerDay != null) {
			conquerDay.GetComponent<UILabel>().text = state.conquerDay;
		}
		else {
			conquerDay.GetComponent<UILabel>().text = initvalue;
		}


		SetLeftTime(state.leftTime);

		guildName.GetComponent<UILabel>().text = state.guildName;
		guildName.SetActive(true);
	}

	// 设置剩余时间
	void SetLeftTime(int seconds) {
		// -1 hides the countdown and shows the no-sign-up notice, and 0 shows the opened notice;
		// other negative values change nothing.
		if (seconds == -1) {
			leftTime.SetActive(false);
			openTip.GetComponent<UILabel>().text = "暂无公会报名";

		}

		else if (seconds == 0) {
			openTip.GetComponent<UILabel>().text = "皇城争霸已经开启";
			leftTime.SetActive(false);

		}
		else if (seconds > 0) {

			// For example, 3725 s gives hour 1, min 125 / 60 = 2 and sec 125 % 60 = 5, shown as
			// 01:02:05. Hours of 100 or more show all their digits.
			int hour = seconds / 3600;
			int min = (seconds % 3600) / 60;
			int sec = (seconds % 3600) % 60;
			string strHour = hour < 10 ? "0" + hour : hour.ToString();
			string strMin = min < 10 ? "0" + min : min.ToString();
			string strSec = sec < 10 ? "0" + sec : sec.ToString();

			openTip.GetComponent<UILabel>().text = "距离皇城争霸开启";
			leftTime.GetComponent<UILabel>().text = strHour + ":" + strMin + ":" + strSec;
			leftTime.SetActive(true);
		}
	}

	// 角色头发、衣服、武器图片，添加到角色图上
	public void UpdateImageShow(string imagePath) {
		// Every seat gets every path, and each keeps only what matches its own pending parts.
		lord.GetComponent<IHCharacter>().UpdateIconShow(imagePath);
		lordWife.GetComponent<IHCharacter>().UpdateIconShow(imagePath);
		leftHufa.GetComponent<IHCharacter>().UpdateIconShow(imagePath);
		rightHufa.GetComponent<IHCharacter>().UpdateIconShow(imagePath);
		general.GetComponent<IHCharacter>().UpdateIconShow(imagePath);
		marshal.GetComponent<IHCharacter>().UpdateIconShow(imagePath);
	}

	/// <summary>
	/// Same lookup as IHCharacter.GetPlayer: null when the map, its table or the ID is missing;
	/// otherwise a new InterGhost with the listed fields and its items keyed by position.
	/// </summary>
	public InterMsg.InterGhost GetPlayer(uint targetID) {
		if (Global.mInterClient.mMap == null || Global.mInterClient.mMap.mMiniGhosts == null) {
			return null;
		}

		InterMsg.InterGhost player = null;
		lock (Global.mInterClient.mMap.mMiniGhosts) {
			if (!Global.mInterClient.mMap.mMiniGhosts.ContainsKey(targetID)) {
				return null;
			}

			player = new InterMsg.InterGhost();
			player.mLevel = Global.mInterClient.mMap.mMiniGhosts[targetID].mLevel;
			player.mRebornLevel = Global.mInterClient.mMap.mMiniGhosts[targetID].mRebornLevel;
			player.mName = Global.mInterClient.mMap.mMiniGhosts[targetID].mName;
			player.yuanshenlevel = Global.mInterClient.mMap.mMiniGhosts[targetID].yuanshenlevel;
			player.mAllce = Global.mInterClient.mMap.mMiniGhosts[targetID].mAllce;
			player.mGhostJob = Global.mInterClient.mMap.mMiniGhosts[targetID].mGhostJob;
			player.mInfoMounts = Global.mInterClient.mMap.mMiniGhosts[targetID].mInfoMounts;
			player.mGhostGender = Global.mInterClient.mMap.mMiniGhosts[targetID].mGhostGender;
			player.mGemStone = Global.mInterClient.mMap.mMiniGhosts[targetID].mGemStone;
			player.mUpgradeCount = Global.mInterClient.mMap.mMiniGhosts[targetID].mUpgradeCount;

			foreach (object value in Global.mInterClient.mMap.mMiniGhosts[targetID].mInfoItems.Values) {
				InterMsg.InterItem item = (InterMsg.InterItem)value;
				player.mInfoItems[item.mPosition] = item;
			}
		}
		return player;
	}


	/// <summary>
	/// Name from the lord slot's current data, or null before any state or while that slot is
	/// vacant. Seats use it to decide whether a click on a vacant seat opens the title panel.
	/// </summary>
	public string GetLordName() {
		if (lastState == null) {
			return null;
		}

		if (interGhosts[0] != null) {
			return interGhosts[0].mName;
		}
		return null;
	}
}
