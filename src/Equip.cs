using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 背包: the bag window. The same component serves the equipment view, selling to an NPC, the
/// depot and the treasure-hunt depot, told apart by mMode.
/// </summary>
public class Equip : MonoBehaviour
{
	/// <summary>What the bag window is opened for.</summary>
	public enum EquipMode
	{
		Equip,
		Sell,
		Depot,
		TreasureHuntDeport,
	}

	public UIMsgReceive _UIMsgReceive;
	public ItemTipPanel mItemTipPanel;
	public RotaryContrillers _RotaryContrillers;
	public OtherPlayerStatus _OtherPlayerStatus;

	public EquipMode mMode = EquipMode.Equip;
	/// <summary>The NPC sold to, in Sell mode.</summary>
	public uint NpcID;
	/// <summary>Offers putting items into the depot.</summary>
	public bool showPutToDepot;

	/// <summary>The item positions that changed, in order.</summary>
	public List<int> mChangedPosList = new List<int>();
	/// <summary>How many times the depot grew.</summary>
	public int mDepotUpLvCount;
	/// <summary>How many sell replies arrived.</summary>
	public int mSellRepCount;
	/// <summary>The last equipment icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	public void ChangeItem(int pos)
	{
		mChangedPosList.Add(pos);
	}

	/// <summary>The depot got more slots.</summary>
	public void UpLvDepotHander()
	{
		mDepotUpLvCount++;
	}

	public void SellRep()
	{
		mSellRepCount++;
	}

	public void Update_EquipIcon(string url)
	{
		mLastIconUrl = url;
	}
}
