using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 坐骑: the mount window (window 45). Its MountItem buttons select a mount, whose MountData is
/// shown on the labels; the level-up and attribute effects are MountLevelUp objects in the prefab.
/// </summary>
public class Mount : MonoBehaviour
{
	/// <summary>Loader of the mount animations, released by the hub when the window closes.</summary>
	public InterSource.NetLoaderAnimation mLoader;

	/// <summary>The data of each mount, by mount id.</summary>
	public Dictionary<int, MountData> mMountDataDic = new Dictionary<int, MountData>();
	/// <summary>Id of the selected mount, 0 before any is selected.</summary>
	public int mSelectMountID;

	/// <summary>Level-up effect template (Type.LevelUp); each level-up plays a clone of it.</summary>
	public MountLevelUp mLevelUpEffect;
	/// <summary>Attribute pulse (Type.AttribluteUp), replayed in place.</summary>
	public MountLevelUp mAttribluteUpEffect;

	public UILabel mCritLab;
	public UILabel mLifeLab;
	public UILabel mAttackLab;
	public UILabel mDefenseLab;
	public UILabel mMagicDefenseLab;
	public UILabel mSpeedLab;
	public UILabel mPowerLab;
	public UILabel mStarLab;
	public UILabel mPhaseLab;
	public UILabel mExpLab;

	public string mMsg = string.Empty;
	public string mSelectButtonMsg = string.Empty;
	public string mCritMsg = string.Empty;

	/// <summary>
	/// Fills the window with the message that opened it: the mounts separated by "?", the fields
	/// of a mount by "#" in MountData's order (type id, id, life, defense, defense max, magic
	/// defense, magic defense max, attack, attack max, speed, power, star, phase, exp, exp max).
	/// </summary>
	public void Init(string msg)
	{
		mMsg = msg;
		mMountDataDic.Clear();
		foreach (string row in msg.Split(new char[] { '?' }, System.StringSplitOptions.RemoveEmptyEntries))
		{
			string[] f = row.Split('#');
			if (f.Length < 15)
			{
				continue;
			}
			MountData data = new MountData();
			int.TryParse(f[0], out data.mMountTypeId);
			int.TryParse(f[1], out data.mMountID);
			int.TryParse(f[2], out data.mMountLife);
			int.TryParse(f[3], out data.mMountDefense);
			int.TryParse(f[4], out data.mMountDefenseMax);
			int.TryParse(f[5], out data.mMountMagicDefense);
			int.TryParse(f[6], out data.mMountMagicDefenseMax);
			int.TryParse(f[7], out data.mMountAttack);
			int.TryParse(f[8], out data.mMountAttackMax);
			int.TryParse(f[9], out data.mMountSpeed);
			int.TryParse(f[10], out data.mMountPower);
			int.TryParse(f[11], out data.mMountStar);
			int.TryParse(f[12], out data.mMountPhase);
			float.TryParse(f[13], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out data.mMountExp);
			float.TryParse(f[14], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out data.mMountExpMax);
			mMountDataDic[data.mMountID] = data;
		}
	}

	/// <summary>Selects the mount and shows its data.</summary>
	public void MountItem_Click(int id)
	{
		mSelectMountID = id;
		MountData data;
		if (!mMountDataDic.TryGetValue(id, out data))
		{
			return;
		}
		SetLabel(mLifeLab, data.mMountLife.ToString());
		SetLabel(mAttackLab, data.mMountAttack + "-" + data.mMountAttackMax);
		SetLabel(mDefenseLab, data.mMountDefense + "-" + data.mMountDefenseMax);
		SetLabel(mMagicDefenseLab, data.mMountMagicDefense + "-" + data.mMountMagicDefenseMax);
		SetLabel(mSpeedLab, data.mMountSpeed.ToString());
		SetLabel(mPowerLab, data.mMountPower.ToString());
		SetLabel(mStarLab, data.mMountStar.ToString());
		SetLabel(mPhaseLab, data.mMountPhase.ToString());
		MountExpChange();
	}

	public void MountSetectButton(string msg)
	{
		mSelectButtonMsg = msg;
	}

	public void Crit(string msg)
	{
		mCritMsg = msg;
		SetLabel(mCritLab, msg);
	}

	/// <summary>Shows the selected mount's experience.</summary>
	public void MountExpChange()
	{
		MountData data;
		if (mMountDataDic.TryGetValue(mSelectMountID, out data))
		{
			SetLabel(mExpLab, data.mMountExp + "/" + data.mMountExpMax);
		}
	}

	/// <summary>Plays the level-up effect: a clone of the template, which destroys itself at its end.</summary>
	public void MountLevelUp()
	{
		if (mLevelUpEffect == null)
		{
			return;
		}
		MountLevelUp effect = (MountLevelUp)Instantiate(mLevelUpEffect);
		effect.transform.parent = mLevelUpEffect.transform.parent;
		effect.transform.localScale = mLevelUpEffect.transform.localScale;
		effect.transform.localPosition = mLevelUpEffect.transform.localPosition;
		effect.mAnimationType = global::MountLevelUp.Type.LevelUp;
		effect.gameObject.SetActive(true);
	}

	/// <summary>Replays the attribute pulse.</summary>
	public void AttribluteUp()
	{
		if (mAttribluteUpEffect != null)
		{
			mAttribluteUpEffect.AttribluteUpInit();
		}
	}

	void SetLabel(UILabel label, string text)
	{
		if (label != null)
		{
			label.text = text;
		}
	}
}
