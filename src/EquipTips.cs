using UnityEngine;

/// <summary>
/// 装备提示: the tip that shows a piece of equipment.
/// </summary>
public class EquipTips : MonoBehaviour
{
	/// <summary>The equipment, as the message carried it.</summary>
	public object mEquip;

	public void ShowEquipTips(object param)
	{
		mEquip = param;
	}

	/// <summary>Asks UIMsgReceive to close the tip.</summary>
	public void CloseShowEquipTips(bool gc_clean)
	{
		InterSource.Msgparam msg = new InterSource.Msgparam();
		msg.msgType = UIMsgType.CLOSEEQUIPTIPS;
		msg.param = gc_clean;
		Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(msg);
	}
}
