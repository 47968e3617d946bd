using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 技能: the skill window.
/// </summary>
public class Skill : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;

	/// <summary>Set when the skill selection has been entered, as the window closes.</summary>
	public bool mSkillSelectEntered;
	/// <summary>The skill time data the server sent last.</summary>
	public Dictionary<string, object> mSkillTips;
	/// <summary>The last icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	/// <summary>Enters the skill selection made in the window; the hub calls it before closing it.</summary>
	public void enterSkillSelect()
	{
		mSkillSelectEntered = true;
	}

	public void UpdateSkillTips(Dictionary<string, object> tips)
	{
		mSkillTips = tips;
	}

	public void Update_SkillIcon(string url)
	{
		mLastIconUrl = url;
	}
}
