using UnityEngine;

/// <summary>
/// 商城: the mall window, opened for the charge mall, an NPC's shop or the guild shop
/// (DisplayMap.mMallState tells which).
/// </summary>
public class Mall : MonoBehaviour
{
	public UIMsgReceive mUIMsgRec;
	/// <summary>The mall state the window was opened in.</summary>
	public int mMallState;
	public bool mIsOpen;
	/// <summary>The last goods message handed to the window.</summary>
	public object mCommMessage;
	/// <summary>The last guild shop data.</summary>
	public object mGuildData;
	/// <summary>The last icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	public void SetUIMsgRec(UIMsgReceive uiMsgRec)
	{
		mUIMsgRec = uiMsgRec;
	}

	/// <summary>Shows the window in the current mall state.</summary>
	public void OpenMall()
	{
		mMallState = DisplayMap.mMallState;
		mIsOpen = true;
		gameObject.SetActive(true);
	}

	public void RecieveCommmessage(object param)
	{
		mCommMessage = param;
	}

	public void UpdateGuildData(object param)
	{
		mGuildData = param;
	}

	public void Update_ShopIcon(string url)
	{
		mLastIconUrl = url;
	}
}
