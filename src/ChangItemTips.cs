using UnityEngine;

/// <summary>
/// 兑换物品提示: the tip that offers an item change.
/// </summary>
public class ChangItemTips : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;

	/// <summary>The message that added the tip (the whole Msgparam).</summary>
	public object mParam;

	/// <summary>The last icon the tip was told is downloaded.</summary>
	public string mLastIconUrl;

	public void AddChangItemTip(object param)
	{
		mParam = param;
	}

	/// <summary>The tip's button: the tip is done and closes.</summary>
	public void ChangeItem_Click()
	{
		CloseChange(true);
	}

	/// <summary>Asks UIMsgReceive to close the tip.</summary>
	public void CloseChange(bool gc_clean)
	{
		InterSource.Msgparam msg = new InterSource.Msgparam();
		msg.msgType = UIMsgType.CLOSECHANGITEMTIPS;
		msg.param = gc_clean;
		_UIMsgReceive.uiToui(msg);
	}

	public void Update_RoleIcon(string url)
	{
		mLastIconUrl = url;
	}
}
