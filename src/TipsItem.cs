/*
 * Plain data holder for the UI widgets of one tip entry, tagged with a TipsType; it has no
 * behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;

class TipsItem
{
    public enum TipsType
    {
        Normal,
        UpgradeCount,
        Stone,
        Separated,
    }

    public TipsType mTipsType;
    public UILabel mDesp;
    public UISprite mSeparatedSprite;
    public List<Transform> mStoneItemList;
    public List<UITexture> mStoneItemTextureList;
    public List<UISprite> mUpgradeCountList;
}
