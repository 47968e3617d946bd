using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The treasure bowl panel. BonusPanel is its main view; the other views open over it and
/// BackToBonusPanel returns from them.
/// </summary>
public class TreasureDig : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;
	/// <summary>The main view.</summary>
	public GameObject BonusPanel;
	/// <summary>The views that open over the main view.</summary>
	public List<GameObject> mSubPanels = new List<GameObject>();

	/// <summary>The bowl's state as the server sent it on opening.</summary>
	public string mData;
	/// <summary>The reward of the last single dig.</summary>
	public string mOneData;
	/// <summary>The reward of the last ten digs.</summary>
	public string mTenData;
	/// <summary>The last icon the panel was told is downloaded.</summary>
	public string mLastIconUrl;

	public void BackToBonusPanel()
	{
		foreach (GameObject sub in mSubPanels)
		{
			sub.SetActive(false);
		}
		BonusPanel.SetActive(true);
	}

	public void GetData(string msg)
	{
		mData = msg;
	}

	public void GetOneData(string msg)
	{
		mOneData = msg;
	}

	public void GetTenData(string msg)
	{
		mTenData = msg;
	}

	public void Update_Icon(string url)
	{
		mLastIconUrl = url;
	}
}
