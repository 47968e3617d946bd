using UnityEngine;

/// <summary>
/// The ZJJN level reward panel. On closing, mFromID 1 returns to the gift menu and 2 opens the skill panel.
/// </summary>
public class ZJJN : ActivityGiftPanel
{
}
