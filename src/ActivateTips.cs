using UnityEngine;

/// <summary>
/// 技能激活提示: the tip that shows a skill the player has just activated.
/// </summary>
public class ActivateTips : MonoBehaviour
{
	/// <summary>The activated skill, as the message carried it.</summary>
	public object mSkill;

	/// <summary>The last skill icon the tip was told is downloaded.</summary>
	public string mLastIconUrl;

	public void GetSkillActive(object param)
	{
		mSkill = param;
	}

	public void Update_SkillIcon(string url)
	{
		mLastIconUrl = url;
	}

	/// <summary>Asks UIMsgReceive to close the tip.</summary>
	public void CloseActivate(bool gc_clean)
	{
		InterSource.Msgparam msg = new InterSource.Msgparam();
		msg.msgType = UIMsgType.CLOSEACTIVATETIPS;
		msg.param = gc_clean;
		Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(msg);
	}
}
