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

	public UILabel mMsgLab;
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

	/// <summary>Fills the window with the message that opened it.</summary>
	public void Init(string msg)
	{
		mMsg = msg;
		SetLabel(mMsgLab, msg);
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
