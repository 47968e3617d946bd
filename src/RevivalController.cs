using UnityEngine;

/// <summary>
/// 复活: the revive window shown when the player dies.
/// </summary>
public class RevivalController : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;
	public UILabel mDieLab;
	/// <summary>Who killed the player, as the server told it.</summary>
	public string mKiller;

	public void SetDieDate(string killer)
	{
		mKiller = killer;
		if (mDieLab != null)
		{
			mDieLab.text = killer;
		}
	}
}
