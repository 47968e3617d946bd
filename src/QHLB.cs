using UnityEngine;

/// <summary>
/// 全服礼包: the server-wide gift panel. On closing, mFromID 0 returns to the recharge menu.
/// </summary>
public class QHLB : ActivityGiftPanel
{
}
