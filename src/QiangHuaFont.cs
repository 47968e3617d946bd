/*
 * Once at startup, gives each non-null label in the inspector-set list the shared
 * Global.QiangHuaFont bitmap font.
 */
using System.Collections.Generic;
using UnityEngine;

public class QiangHuaFont : MonoBehaviour
{
    public List<UILabel> mLabelList;
	void Start () 
    {
        if (mLabelList.Count > 0)
        {
            foreach (UILabel item in mLabelList)
            {
                // Null entries are skipped, and labels already using the font are not reassigned.
                if (item != null && item.bitmapFont != Global.QiangHuaFont)
                {
                    item.bitmapFont = Global.QiangHuaFont;
                }
            }
        }
	}	
}
