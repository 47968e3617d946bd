/*
 * Holds one mount's stats in public fields and has no behavior. Defense, magic defense, attack and
 * experience each have a current value and a maximum value; experience is a float, unlike the
 * integer stats.
 */
using UnityEngine;
using InterMsg;
using InterSource;
using System.Security.Cryptography;

/// <summary>
/// 坐骑数据
/// </summary>
public class MountData {
    public int mMountTypeId;
    public int mMountID;
    public int mMountLife;
    public int mMountDefense;
    public int mMountDefenseMax;
    public int mMountMagicDefense;
    public int mMountMagicDefenseMax;
    public int mMountAttack;
    public int mMountAttackMax;
    public int mMountSpeed;
    public int mMountPower;
    public int mMountStar;
    public int mMountPhase;
    public float mMountExp;
	public float mMountExpMax;
}
