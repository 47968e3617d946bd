using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rotary of the in-game HUD: the wheel of skill and item buttons at the right, with the
/// left-top HUD it works with.
/// </summary>
public class RotaryContrillers : MonoBehaviour
{
	/// <summary>The left-top HUD (role, power, mail count).</summary>
	public LeftTopController _LeftTopController;

	/// <summary>The wheel's buttons, by slot.</summary>
	public RotaryButton[] ButtonTrans;

	/// <summary>The effect that flies a newly learned skill to its slot.</summary>
	public GameObject mAddEffect;
	public float mAddEffectTime = 0.8f;
	/// <summary>The slot and skill of the last add effect.</summary>
	public int mEffectSlot = -1;
	public int mEffectSkillID;

	/// <summary>The skills activated so far.</summary>
	public List<int> mActiveSkills = new List<int>();

	/// <summary>Starts the cooldown of the skill on every button that holds it.</summary>
	public void BeginSkillCD(int skillID, int cdMilliseconds)
	{
		foreach (RotaryButton button in ButtonTrans)
		{
			if (button != null && button.ButtonID == skillID)
			{
				button.BeginCD(cdMilliseconds / 1000f);
			}
		}
	}

	/// <summary>A skill was activated: the buttons holding it are enabled.</summary>
	public void CheckActive(int skillType)
	{
		if (!mActiveSkills.Contains(skillType))
		{
			mActiveSkills.Add(skillType);
		}
		foreach (RotaryButton button in ButtonTrans)
		{
			if (button != null && button.ButtonID == skillType && !button.mActive)
			{
				button.SetButton(button.ButtonID, button.ButtonType, button.ItemPos, button.IconID, button.Count, false);
			}
		}
	}

	/// <summary>The first empty slot, or -1 when every slot holds something.</summary>
	public int CheckVacancy()
	{
		for (int i = 0; i < ButtonTrans.Length; i++)
		{
			if (ButtonTrans[i] != null && ButtonTrans[i].ButtonID == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Saves what each slot holds for the main character, one PlayerPrefs entry a slot:
	/// "Rotary_&lt;name&gt;_&lt;slot&gt;" = "id,type,position,icon".
	/// </summary>
	public void saveSet()
	{
		string owner = Global.mInterClient.mMainCharacter.mName;
		for (int i = 0; i < ButtonTrans.Length; i++)
		{
			RotaryButton button = ButtonTrans[i];
			if (button == null)
			{
				continue;
			}
			PlayerPrefs.SetString("Rotary_" + owner + "_" + i,
				button.ButtonID + "," + button.ButtonType + "," + button.ItemPos + "," + button.IconID);
		}
	}

	/// <summary>
	/// Flies the add effect from pos (in this object's space) to the slot's button, then hides it.
	/// </summary>
	public void ShowAddSkillEffect(int slot, int skillID, Vector3 pos)
	{
		mEffectSlot = slot;
		mEffectSkillID = skillID;
		if (mAddEffect == null || ButtonTrans[slot] == null)
		{
			return;
		}
		iTween.Stop(mAddEffect);
		mAddEffect.transform.localPosition = pos;
		mAddEffect.SetActive(true);
		iTween.MoveTo(mAddEffect, iTween.Hash("position", ButtonTrans[slot].transform.position, "time", mAddEffectTime, "easetype", iTween.EaseType.linear));
		CancelInvoke("HideAddEffect");
		Invoke("HideAddEffect", mAddEffectTime);
	}

	private void HideAddEffect()
	{
		mAddEffect.SetActive(false);
	}

	/// <summary>Button icons have loaded: each button takes its own.</summary>
	public void UpdateButton_Icon()
	{
		foreach (RotaryButton button in ButtonTrans)
		{
			if (button != null)
			{
				button.UpdateIcon();
			}
		}
	}
}
