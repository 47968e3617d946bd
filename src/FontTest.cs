/*
 * Once at startup, gives each non-null label in the inspector-set list the shared Global.mFont14
 * bitmap font.
 */
using System.Collections.Generic;
using UnityEngine;

public class FontTest : MonoBehaviour
{
    public List<UILabel> mLabelList;
	void Start () 
    {
        if (mLabelList.Count > 0)
        {
            foreach (UILabel item in mLabelList)
            {
                // Labels already using the font are not reassigned.
                if (item != null && item.bitmapFont != Global.mFont14)
                {
                    item.bitmapFont = Global.mFont14;
                }
            }
        }
	}	
}
