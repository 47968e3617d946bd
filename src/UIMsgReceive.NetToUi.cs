using UnityEngine;

public partial class UIMsgReceive : MonoBehaviour
{
	// What the mall was opened for, kept in DisplayMap.mMallState beside CommonClass.MallState.
	private const int MallPanel_Charge = 1;
	private const int MallPanel_NPC = 2;
	private const int MallPanel_ShopNPC = 3;

	/// <summary>
	/// The preview of the functions that open at coming levels.
	/// </summary>
	public FunPreNotice FunPreNotice;

	private GameObject AifengCenterPanel;

	/// <summary>
	/// Hands a message (an InterSource.Msgparam) from the network side to the UI. It may be called
	/// from the client's reading thread, so it enqueues under the same lock that Update takes.
	/// </summary>
	public void netToui(object msg)
	{
		lock (queue)
		{
			queue.Enqueue(msg);
		}
	}
}
