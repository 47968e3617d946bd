using UnityEngine;

/// <summary>
/// The ground the map is drawn on. Once the client has entered the game it puts the main
/// character on the map and keeps its tile up to date; it also runs a task that the server made
/// compulsory (AutoDoTask) and holds the auto-fight search range.
/// </summary>
public class DisplayGround : MonoBehaviour
{
	public LeftTopController _LeftTopController;
	public ExpController EXP;
	/// <summary>Set when a task must be done now; it is started on the next frame in the game.</summary>
	public bool AutoDoTask;
	/// <summary>True while the map of the game is shown.</summary>
	public bool isingame;
	/// <summary>How far, in tiles, auto-fight looks for a target.</summary>
	public int mRangeTarget;
	/// <summary>The map the minimap HUD shows.</summary>
	private InterMsg.Client.InterMap mShownMap;

	public void ChangeRangeTarget(int range)
	{
		mRangeTarget = range;
	}

	void Update()
	{
		InterMsg.Client.InterMainPlayer player = Global.mInterClient.mMainCharacter;
		if (!isingame && Global.mInterClient.mInGame && player != null)
		{
			isingame = true;
			DisplayMap.CreateTarget(transform, player);
			if (_LeftTopController != null)
			{
				_LeftTopController.Refresh();
			}
			if (EXP != null)
			{
				EXP.ExpUpdate();
			}
			// The map is on the ground: the loading screen that waited for it closes.
			InterSource.Msgparam loaded = new InterSource.Msgparam();
			loaded.msgType = UIMsgType.QUITLOADINGPANEL;
			Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(loaded);
		}
		if (!isingame)
		{
			mShownMap = null;
			return;
		}
		// On entering and after each map change the minimap HUD names the map and, on a dungeon,
		// offers the way out.
		if (mShownMap != Global.mInterClient.mMap)
		{
			mShownMap = Global.mInterClient.mMap;
			LittleMap hud = Global.mUIReceive.GetComponent<UIMsgReceive>().littleMap;
			hud.Label_MapName.text = mShownMap.mMap_Name;
			hud.mLeaveButton.SetActive(DisplayMap.IsDungeon(mShownMap.mMap_ID));
		}
		if (DisplayMap.mTarget != null && player != null)
		{
			DisplayMap.mTarget.mLogicPositionX = player.mPosX;
			DisplayMap.mTarget.mLogicPositionY = player.mPosY;
		}
		if (AutoDoTask && XmlDataParse.mInstance != null)
		{
			AutoDoTask = false;
			XmlDataParse.mInstance.StartToGetTask();
		}
	}
}
