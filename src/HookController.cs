using UnityEngine;

/// <summary>
/// Auto-fight (hook) settings: whether a summon is called as soon as the golden key allows it.
/// </summary>
public class HookController : MonoBehaviour
{
	/// <summary>Call the summon automatically during auto-fight.</summary>
	public bool mAutoZhaoHuan = true;

	/// <summary>The golden key was refreshed: during auto-fight the summon is called.</summary>
	public void CheckToUesZhaoHuan()
	{
		if (mAutoZhaoHuan && DisplayMap.mAutoFightState != 0)
		{
			Global.mInterClient.IconTalk("ZhaoHuan", string.Empty, "100");
		}
	}
}
