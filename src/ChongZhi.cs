using UnityEngine;

/// <summary>
/// 黑市商人 / 充值: the top-up window (BMPPanel).
/// </summary>
public class ChongZhi : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;

	public UILabel mDataLab;

	/// <summary>The shop data the server sent last.</summary>
	public string mData = string.Empty;

	public void Init(string msg)
	{
		mData = msg;
		if (mDataLab != null)
		{
			mDataLab.text = msg;
		}
	}
}
