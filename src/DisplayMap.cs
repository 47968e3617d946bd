using System.Collections.Generic;
using UnityEngine;
using InterMsg;

/// <summary>
/// The map as it is drawn: the main character (mTarget), the layers of objects, the animation
/// loader, the camera sizes and the state flags of travel, tasks, auto-fight and connection
/// that the UI reads and resets.
/// </summary>
public class DisplayMap
{
	/// <summary>The main character on the map; null outside the game.</summary>
	public static DisplayObjectPlayer mTarget;
	/// <summary>Characters and NPCs.</summary>
	public static DisplayLayer mLayerMid = new DisplayLayer();
	/// <summary>Effects shown on the map, reset and hidden when the map is left.</summary>
	public static List<DisplayPixesObject> mLayerEffect = new List<DisplayPixesObject>();
	public static InterSource.NetLoaderAnimation mAnimLoader = new InterSource.NetLoaderAnimation();
	/// <summary>Preloads the animations of the next map; null when none runs.</summary>
	public static InterSource.NetLoaderAnimation mVDDPreLoader;

	#region camera
	/// <summary>The UI size the player chose (UICameraSize setting).</summary>
	public static float ChangeCameraParam = 1f;
	/// <summary>Whether the UI camera is scaled to UICameraSize in the game.</summary>
	public static bool ChangeCameraSize;
	public static float UICameraSize = 1f;
	public static float GameCameraSize = 0.5f;
	#endregion

	#region server and connection
	public static string mServerId = string.Empty;
	public static string mServerName = string.Empty;
	/// <summary>0 when connected; 5 while a dropped connection is being re-made.</summary>
	public static int mConnectState;
	/// <summary>Set while reconnecting: the game is entered again without choosing a character.</summary>
	public static bool mIsAutoLogin;
	#endregion

	#region travel, tasks and fight
	public static bool ChangeMapLoading;
	public static bool initflag;
	public static bool mFlyToFight;
	public static bool mIsCrossAuto;
	public static bool mUpdatePos;
	public static bool mIsOutHookPoint;
	/// <summary>True while the main character runs a task (StartToGetTask).</summary>
	public static bool mIsDoingTask;
	/// <summary>True while tasks are done one after another automatically.</summary>
	public static bool mIsDoTask;
	public static bool mIsFirstInGame;
	/// <summary>0 off; otherwise the auto-fight mode.</summary>
	public static int mAutoFightState;
	public static bool mStartFindTarget;
	public static uint mLastFindTargetID;
	public static string mLastFindTargetName = string.Empty;
	public static int mOneSkill;
	public static string mTmzcState = string.Empty;
	/// <summary>Kind of the open transfer window.</summary>
	public static int mTransferState;
	#endregion

	#region panels
	/// <summary>Which shop the mall window shows (UIMsgReceive.MallPanel_* or CommonClass.MallState).</summary>
	public static int mMallState;
	public static bool mShowXunzhang;
	public static int mAllActivityLevelPoint;
	public static int mMaxActivityLevelPoint;
	/// <summary>True while other players are hidden behind an open window.</summary>
	public static bool mHidePlayer;
	#endregion

	/// <summary>Parts of the ids of the dungeon maps: those that LittleMap's leave button leaves.</summary>
	public static readonly string[] mDungeonMaps = { "fb3", "bosstz", "ryzt", "gj", "hdzc", "ssd", "jcyx", "yzdt", "shenmiandian", "bsmz", "zd4c", "hghy", "zyz" };

	public static bool IsDungeon(string mapId)
	{
		foreach (string part in mDungeonMaps)
		{
			if (mapId.Contains(part))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>Puts the main character on the map under parent and makes it mTarget.</summary>
	public static DisplayObjectPlayer CreateTarget(Transform parent, InterGhost player)
	{
		GameObject go = new GameObject("MainPlayer");
		go.transform.parent = parent;
		go.transform.localScale = Vector3.one;
		DisplayObjectPlayer target = go.AddComponent<DisplayObjectPlayer>();
		target.mParam = player.mID;
		target.mObjectType = (uint)ObjectType.OBJECT_USER;
		SetGhostName(player, target);
		mLayerMid.add_object(target);
		mTarget = target;
		return target;
	}

	/// <summary>Sets a player object's name line from its ghost; the VIP mark stays as it is.</summary>
	public static void SetGhostName(InterGhost ghost, DisplayObjectPlayer obj)
	{
		if (ghost == null || obj == null)
		{
			return;
		}
		obj.SetName(ghost.mName, ghost.mNameColor, obj.mIsVip);
	}

	/// <summary>Hides or shows every object of the map but the main character.</summary>
	public static void HidePlayer(bool hide)
	{
		mHidePlayer = hide;
		foreach (DisplayPixesObject obj in mLayerMid.Objects())
		{
			if (obj != null && obj != mTarget)
			{
				obj.gameObject.SetActive(!hide);
			}
		}
	}

	/// <summary>
	/// Removes the map's objects other than the main character and ends tasks and fights;
	/// with all (leaving for the login screen) the account's activity and window state goes too.
	/// </summary>
	public static void CleanData(bool all)
	{
		foreach (DisplayPixesObject obj in mLayerMid.Objects())
		{
			if (obj != null && obj != mTarget)
			{
				obj.DestroyTheEnd();
				Object.Destroy(obj.gameObject);
			}
		}
		mLayerEffect.Clear();
		mHidePlayer = false;
		mIsDoingTask = false;
		mIsDoTask = false;
		mStartFindTarget = false;
		mAutoFightState = 0;
		if (all)
		{
			mAllActivityLevelPoint = 0;
			mMaxActivityLevelPoint = 0;
			mMallState = 0;
			mTransferState = 0;
			mShowXunzhang = false;
		}
	}

	/// <summary>
	/// Forgets the map: the main character and every layer. With all (leaving for the login
	/// screen) the loaded animations are released as well.
	/// </summary>
	public static void DestroyTheEnd(bool all)
	{
		mTarget = null;
		mLayerMid = new DisplayLayer();
		mLayerEffect.Clear();
		if (all)
		{
			mAnimLoader.DestroyTheEnd();
		}
	}
}
