using UnityEngine;

/// <summary>
/// The ZZHY activity panel. On closing, mFromID 0 returns to the gift menu.
/// </summary>
public class ZZHY : ActivityGiftPanel
{
}
