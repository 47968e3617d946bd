using UnityEngine;

public partial class UIMsgReceive : MonoBehaviour
{
	/// <summary>
	/// Hands a message (an InterSource.Msgparam) from the network side to the UI. It may be called
	/// from the client's reading thread, so it enqueues under the same lock that Update takes.
	/// </summary>
	public void netToui(object obj)
	{
		lock (queue)
		{
			queue.Enqueue(obj);
		}
	}
}
