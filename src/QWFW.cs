using UnityEngine;

/// <summary>
/// 全网返利: the rebate panel. On closing, mFromID 0 returns to the gift menu.
/// </summary>
public class QWFW : ActivityGiftPanel
{
}
