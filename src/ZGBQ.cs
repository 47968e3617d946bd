using UnityEngine;

/// <summary>
/// The ZGBQ recharge activity panel. On closing, mFromID 0 returns to the recharge activity menu.
/// </summary>
public class ZGBQ : ActivityGiftPanel
{
}
