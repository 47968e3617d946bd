/*
 * Shows one seat of the panel: a player's name, plus a body, hat, weapon and animated wing built
 * from textures, with a spinning loading image until every requested part is shown. The owning
 * ImperialHegemony calls LoadCharacter with a name and player data, or SetEmptyCharater when the
 * seat has no holder. Each of the four parts has a state of -1 (not worn), 0 (asked for, not shown
 * yet) or 1 (shown), and CloseLoadingIfDone hides the spinner once no part is at 0. Textures that
 * are not ready at once are filled later through UpdateIconShow. Update animates the wing through
 * drawWing.
 */
using UnityEngine;


public class IHCharacter : MonoBehaviour {
	public enum CharType {
		Chengzhu,
		ChengzhuFuren,
		ZuoHufa,
		YouHufa,
		Dajiangjun,
		Dayuanshuai,
	}

	/// <summary>
	/// Chengzhu, ZuoHufa and Dajiangjun put the weapon on the left (negative x), and the other
	/// seats mirror it; Chengzhu and ChengzhuFuren also pad the vacant-seat text.
	/// </summary>
	public CharType charType;
	public GameObject name;
	public GameObject emptyCharacter;
	public GameObject wing;
	public GameObject weapon;
	public GameObject cloth;
	public GameObject loading;
	public GameObject hat;

	/// <summary>
	/// Owning panel, assigned in its Start; read for the help panel, the bare-body textures, the
	/// lord's name and the render queue.
	/// </summary>
	public ImperialHegemony imperialHegemony;

	float loadingTime = 0;
	public InterMsg.InterGhost player = null;
	/// <summary>
	/// While set, further LoadCharacter calls are dropped, and UpdateIconShow only acts while it is
	/// set.
	/// </summary>
	bool startLoad = false; // 是否已经开始加载

	/// <summary>
	/// Non-null means the seat has a holder, and a click opens that player's info; SetEmptyCharater
	/// sets it back to null.
	/// </summary>
	string targetName; // 正在查看的玩家
	/// <summary>
	/// Last queue given to the wing's SortingLayerController, so the queue is only pushed again
	/// when the panel's number changes.
	/// </summary>
	int lastRenderQueue = 0;

	void Start() {
		// Stays blank until a load or SetEmptyCharater fills it.
		name.GetComponent<UILabel>().text = string.Empty;

		UIEventListener.Get(this.gameObject).onClick = OnCharacterClick;
	}

	void Update() {
		// 加载图旋转
		if (loading.activeSelf) {
			loadingTime += Time.deltaTime;
			// Fires at most once per frame because the timer resets to zero and drops the
			// leftover: at 60 fps, each frame (about 0.017 s) turns the image -8 degrees about z.
			if (loadingTime >= 0.01f) {
				loadingTime = 0f;
				loading.transform.Rotate(new Vector3(0f, 0f, -8f));
			}
		}

		// Runs every frame but returns at once unless the current holder wears a wing.
		drawWing();
	}

	void OnCharacterClick(GameObject obj) {
		// Clicks do nothing while the help panel is open.
		if (imperialHegemony.helpPanel.activeSelf) {
			return;
		}

		// Seat with a holder: asks the UI to show that player's info by name.
		if (targetName != null) {
			Global.OpenCloseSound();

			InterSource.Msgparam msgParam = new InterSource.Msgparam();
			msgParam.msgType = InterMsg.InterMessageType.PLAYER_INFO;
			msgParam.msgDirection = 2;
			msgParam.param = targetName;
			Global.mUIReceive.SendMessage("uiToui", msgParam);
		}
		else {
			// Vacant seat: only a local character who is the lord gets the title panel.
			// GetLordName is null when the lord seat itself is vacant, so in that case nothing
			// opens.
			string lordName = imperialHegemony.GetLordName();
			if (lordName != null && lordName == Global.mInterClient.mMainCharacter.mName) {
				Global.OpenCloseSound();

				InterSource.Msgparam msgParam = new InterSource.Msgparam();
				msgParam.msgType = InterMsg.InterMessageType.TitlePanel_PROP;
				msgParam.param = "FromIH";
				Global.mUIReceive.SendMessage("uiToui", msgParam);
			}
		}
	}

	// 获取指定ID的玩家
	public InterMsg.InterGhost GetPlayer(uint targetID) {
		// Returns null when the map, its ghost table or the ID is missing. Otherwise it fills a
		// new InterGhost with the listed fields under the table's lock and keys the items by
		// equipment position, which is what LoadCharacter walks.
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
	/// Name of an InterGhost, or null for null or any other type.
	/// </summary>
	string GetName(object player) {
		InterMsg.InterGhost ghost = player as InterMsg.InterGhost;
		if (ghost != null) {
			return ghost.mName;
		}

		return null;
	}

	// 皇城争霸主面板加载角色图片
	public void LoadCharacter(string playerName, InterMsg.InterGhost interGhost) {
		// A load still waiting on a part wins, and this call is dropped, not queued.
		if (startLoad == true) {
			return;
		}
		// An empty name or missing data leaves the seat as it was, name label included.
		if (string.IsNullOrEmpty(playerName) || interGhost == null) {
			return;
		}

		targetName = playerName;

		name.GetComponent<UILabel>().text = playerName;

		LoadCharacter(interGhost, null);
	}

	// 主动刷新角色
	public void LoadCharacter(string playerName, uint targetID) {
		// Unlike the other overload, this one shows the name even when the ID is not in the map.
		// GetPlayer then returns null, and the private LoadCharacter changes no part and no
		// spinner.
		if (startLoad == true) {
			return;
		}

		targetName = playerName;
		name.GetComponent<UILabel>().text = playerName;

		InterMsg.InterGhost player = GetPlayer(targetID);
		LoadCharacter(player, null);
	}

	// 指定名字的玩家不存在，设置虚位以待
	public void SetEmptyCharater() {
		// 设置文字位置，方便文字居中
		if (charType == CharType.Chengzhu) {
			name.GetComponent<UILabel>().text = "虚位以待  ";
		}
		else if (charType == CharType.ChengzhuFuren) {
			name.GetComponent<UILabel>().text = "  虚位以待";
		}
		else {
			name.GetComponent<UILabel>().text = "虚位以待";
		}

		// Shows the placeholder figure and stops the spinner directly, without touching the part
		// states or startLoad.
		emptyCharacter.SetActive(true);
		loading.SetActive(false);

		// Makes a click on this seat take the lord-only title-panel branch.
		targetName = null;
	}


	void LoadCharacter(object player, System.Action charLoadCompleted) {
		InterMsg.InterGhost ghost = player as InterMsg.InterGhost;
		// Anything but an InterGhost, null included, leaves the seat untouched.
		if (ghost == null) {
			return;
		}

		// Set before any part is asked for, so UpdateIconShow accepts arrivals for this holder.
		startLoad = true;

		// 初始量，因为BUG，再次点开面板，bool还是存储的上次的数据
		WeaponInfo = -1;
		ClothInfo = -1;
		HatInfo = -1;
		WingInfo = -1;
		// What the slot's previous holder wore is taken off; this holder's parts are put on below.
		LoadWing = false;
		wing.SetActive(false);
		weapon.GetComponent<UITexture>().mainTexture = null;
		hat.GetComponent<UITexture>().mainTexture = null;

		loading.SetActive(true);
		emptyCharacter.SetActive(false);

		string iconPath = null;
		string innerPath = null;

		// Hat x goes back to 0 before the bare-body case can shift it to -2, so the shift does not
		// build up over repeated loads.
		hat.transform.localPosition = new Vector3(0, hat.transform.localPosition.y, hat.transform.localPosition.z);

		if (ghost.mGhostGender == 200)	// 200男，201女
		{
			// The female body uses a slightly smaller weapon offset than the male one.
			if (charType == CharType.Chengzhu || charType == CharType.ZuoHufa || charType == CharType.Dajiangjun) {
				weapon.transform.localPosition = new Vector3(-90.9f, -119.4f, -1);
			}
			else {
				weapon.transform.localPosition = new Vector3(90.9f, -119.4f, -1);
			}
		}
		else {
			if (charType == CharType.Chengzhu || charType == CharType.ZuoHufa || charType == CharType.Dajiangjun) {
				weapon.transform.localPosition = new Vector3(-86.2f, -113.1f, -1);
			}
			else {
				weapon.transform.localPosition = new Vector3(86.2f, -113.1f, -1);
			}
		}


		// Item descriptions are read under their table's lock, and each worn item's mTypeID keys
		// mItemDesp2. A cloth, weapon or hat becomes a PNG path under data/in/ built from the
		// description's mInnerID; items in other positions are ignored.
		lock (Global.mInterClient.mItemDesp2) {
			// 物品（所有的位置都遍历到，确认是否有三个物品，只有头、衣服、武器才显示）
			foreach (object value in ghost.mInfoItems.Values) {
				InterMsg.InterItem item = (InterMsg.InterItem)value;
				switch (item.mPosition) {

					case InterMsg.InterItem.ItemType.CLOTH: // 衣服
						{
							iconPath = ToolsID2String.tran(Global.mInterClient.mItemDesp2[item.mTypeID].mIconID);
							innerPath = "data/in/" + Global.mInterClient.mItemDesp2[item.mTypeID].mInnerID + ".png";

							LoadCloth(innerPath);
						}
						break;
					case InterMsg.InterItem.ItemType.WEAPON: // 武器
						{
							iconPath = ToolsID2String.tran(Global.mInterClient.mItemDesp2[item.mTypeID].mIconID);
							innerPath = "data/in/" + Global.mInterClient.mItemDesp2[item.mTypeID].mInnerID + ".png";

							LoadWeapon(innerPath);
						}
						break;
					case InterMsg.InterItem.ItemType.HAT: // 头
						{
							iconPath = ToolsID2String.tran(Global.mInterClient.mItemDesp2[item.mTypeID].mIconID);
							innerPath = "data/in/" + Global.mInterClient.mItemDesp2[item.mTypeID].mInnerID + ".png";

							LoadHat(innerPath);
						}
						break;
					case InterMsg.InterItem.ItemType.WING: // 翅膀
						{
							// This only raises the wing flags; drawWing does the loading on its
							// next frame step.
							LoadWing = true;
							wing.SetActive(true);
							// A wing with the same icon as the last one keeps its loaded animation
							// and leaves WingInfo at -1, so it does not hold the spinner.
							if (WingIconID != Global.mInterClient.mItemDesp2[item.mTypeID].mIconID) {
								ReLoadWing = true;
								// 初始量，因为BUG，再次点开面板，bool还是存储的上次的数据
								WingInfo = 0;

								WingIconID = Global.mInterClient.mItemDesp2[item.mTypeID].mIconID;
							}

							// Icons 310001 and 310002 get scale 140, 310003 to 310006 get 130, and
							// any other icon gets 120; drawWing applies the same table after
							// reloading.
							switch (WingIconID) {
								case 310001:
								case 310002:
									wing.transform.localScale = new Vector3(140, 140, 1);
									break;
								case 310003:
								case 310004:
								case 310005:
								case 310006:
									wing.transform.localScale = new Vector3(130, 130, 1);
									break;
								default:
									wing.transform.localScale = new Vector3(120, 120, 1);
									break;
							}
						}
						break;
				}
			}
		}


		// No cloth item: the holder's gender picks a bare body, the hat shifts 2 units left, and
		// ClothInfo stays -1, so cloth does not hold the spinner.
		if (ClothInfo == -1) {
			// 是否是男的
			if (ghost.mGhostGender == 200) {
				cloth.GetComponent<UITexture>().mainTexture = imperialHegemony.nakedMan;
			}
			else {
				cloth.GetComponent<UITexture>().mainTexture = imperialHegemony.nakedWomen;
			}

			hat.transform.localPosition = new Vector3(-2, hat.transform.localPosition.y, hat.transform.localPosition.z);
			cloth.GetComponent<UITexture>().MakePixelPerfect();

		}

		// A part that was ready at once may have closed the spinner before a later part was asked
		// for, and a holder who wears nothing closed nothing, so it is decided once all are asked.
		startLoad = true;
		loading.SetActive(true);
		CloseLoadingIfDone();
	}

	/// <summary>
	/// Wing state shared with drawWing: LoadWing turns animation on, ReLoadWing asks for
	/// WingIconID's animation to be fetched once, and WingmFrame is the sprite name to draw next.
	/// </summary>
	bool LoadWing = false;
	bool ReLoadWing = false;
	/// <summary>
	/// Sp_time sums unscaled time while a wing is shown, and mTick is the time of the next frame
	/// step, advanced by mGap (0.11 s).
	/// </summary>
	float Sp_time = 0f;
	float mGap = 0.11f;
	float mTick = 0f;
	int WingIconID;
	InterSource.DisplayAnim WingAnim;
	int WingmFrame = 0;

	// 解决当前FPS小于30的时候,翅膀播放会相应的变慢的BUG
	void drawWing() {
		if (!LoadWing) {
			return;
		}
		// Catch-up loop that makes one frame step per 0.11 s of real time. For example, if Sp_time
		// jumps from 0 to 0.25 in one slow frame, mTick goes 0, 0.11, 0.22, 0.33, and the wing
		// advances three frames in this call.
		Sp_time += Time.unscaledDeltaTime;
		while (mTick < Sp_time) {
			if (ReLoadWing) {
				string path = "in/" + WingIconID;
				ReLoadWing = false;
				// Fetched once per new icon from the path in/ plus the icon ID; drawing waits
				// until the animation yields a sprite collection.
				WingAnim = DisplayMap.mAnimLoader.LoadAnim(path, false);
				switch (WingIconID) {
					case 310001:
					case 310002:
						wing.transform.localScale = new Vector3(140, 140, 1);
						break;
					case 310003:
					case 310004:
					case 310005:
					case 310006:
						wing.transform.localScale = new Vector3(130, 130, 1);
						break;
					default:
						wing.transform.localScale = new Vector3(120, 120, 1);
						break;
				}
			}
			if (WingAnim != null) {
				tk2dSpriteCollectionData _Collection = WingAnim.GetGameObject();
				tk2dSprite _sprite = wing.GetComponent<tk2dSprite>();
				if (_Collection != null) {
					// The first draw from a new collection marks the wing as shown, which may
					// close the spinner.
					if (_sprite.Collection != _Collection) {
						WingInfo = 1;
						CloseLoadingIfDone();
					}
					_sprite.SetSprite(_Collection, WingmFrame.ToString());
					SortingLayerController _sortingLayerController = _sprite.GetComponent<SortingLayerController>();
					if (_sortingLayerController != null) {
						// The wing sits one queue above the panel's starting render queue.
						int _renderQueue = imperialHegemony.GetComponent<UIPanel>().startingRenderQueue + 1;
						if (_renderQueue != lastRenderQueue) {
							_sortingLayerController.SetRenderQueue(_renderQueue);
							lastRenderQueue = _renderQueue;
						}
					}
					// frames count hardcoded
					WingmFrame++;
					// Four frames, named 0 to 3, then back to 0.
					if (WingmFrame > 3) {
						WingmFrame = 0;
					}
				}
			}
			mTick += mGap;
		}
	}

	/// <summary>
	/// LoadCharacter resets all four states to -1 at the start of each load. Load* sets 0 before
	/// trying the texture, and Set* sets 1 once the texture shows.
	/// </summary>
	int WeaponInfo = -1;
	int ClothInfo = -1;
	int HatInfo = -1;
	int WingInfo = -1;

	void LoadHat(object innerPath) {
		string path = innerPath as string;
		if (path == null) {
			return;
		}

		HatInfo = 0;
		SetHat(path);
	}

	void LoadWeapon(object innerPath) {
		string path = innerPath as string;
		if (path == null) {
			return;
		}

		WeaponInfo = 0;
		SetWeapon(path);
	}

	void LoadCloth(object innerPath) {
		string path = innerPath as string;
		if (path == null) {
			return;
		}

		ClothInfo = 0;
		SetCloth(path);
	}

	/// <summary>
	/// Keeps the path so that UpdateIconShow can match a later arrival. If LoadData returns null,
	/// ClothInfo stays at 0 and the old texture remains until that arrival.
	/// </summary>
	void SetCloth(string path) {
		clothIconPath = path;
		byte[] imageData = Global.netload.LoadData(path, 16898);
		if (imageData != null) {
			Texture2D texture2D = Global.byte2texture(imageData);

			UITexture txTexture = cloth.GetComponent<UITexture>();
			txTexture.mainTexture = texture2D;
			txTexture.MakePixelPerfect();

			// Of the three textures, only cloth activates its own object and hides the placeholder
			// figure.
			cloth.SetActive(true);
			emptyCharacter.SetActive(false);
			ClothInfo = 1;

			CloseLoadingIfDone();
		}
	}

	/// <summary>
	/// Same flow as SetCloth, but it toggles no object.
	/// </summary>
	void SetHat(string path) {
		hatIconPath = path;
		byte[] imageData = Global.netload.LoadData(path, 16898);
		if (imageData != null) {
			Texture2D texture2D = Global.byte2texture(imageData);

			UITexture txTexture = hat.GetComponent<UITexture>();
			txTexture.mainTexture = texture2D;
			txTexture.MakePixelPerfect();

			HatInfo = 1;
			CloseLoadingIfDone();
		}
	}

	void SetWeapon(string path) {
		weaponIconPath = path;
		byte[] imageData = Global.netload.LoadData(path, 16898);
		if (imageData != null) {
			Texture2D texture2D = Global.byte2texture(imageData);

			UITexture txTexture = weapon.GetComponent<UITexture>();
			txTexture.mainTexture = texture2D;
			txTexture.MakePixelPerfect();

			WeaponInfo = 1;
			CloseLoadingIfDone();
		}
	}

	/// <summary>
	/// Last path asked for by each part; UpdateIconShow compares arrivals against them.
	/// </summary>
	string weaponIconPath;
	string clothIconPath;
	string hatIconPath;

	/// <summary>
	/// Each seat retries only the parts still at 0 whose stored path equals the arrival, so one
	/// path can fill several parts or none. A seat with no load under way, or no holder, ignores
	/// it.
	/// </summary>
	public void UpdateIconShow(string iconPath) {
		if (startLoad == false) {
			return;
		}

		if (targetName == null) {
			return;
		}

		if (ClothInfo == 0) {
			if (iconPath == clothIconPath) {
				SetCloth(iconPath);
			}
		}

		if (WeaponInfo == 0) {
			if (iconPath == weaponIconPath) {
				SetWeapon(iconPath);
			}
		}

		if (HatInfo == 0) {
			if (iconPath == hatIconPath) {
				SetHat(iconPath);
			}
		}

		// Checked again even when nothing matched.
		CloseLoadingIfDone();
	}

	void CloseLoadingIfDone() {
		// 判断是否装备 、衣服、头发 都已经加载完成
		bool done = true;
		// For example, cloth 1, weapon -1, hat 1 and wing 0 keep the spinner; once drawWing sets
		// the wing to 1, it closes.
		if (WeaponInfo == 0 || ClothInfo == 0 || HatInfo == 0 || WingInfo == 0) {
			done = false;
		}

		if (done == true) {
			// Clearing startLoad lets the next LoadCharacter through.
			startLoad = false;
			loading.SetActive(false);
		}
	}
}
