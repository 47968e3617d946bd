/*
 * Once at startup, gives each non-null label in the inspector-set list the shared
 * Global.ShouChongFont bitmap font.
 */
using System.Collections.Generic;
using UnityEngine;

public class SCFont : MonoBehaviour
{
    public List<UILabel> mLabelList;
	void Start () 
    {
        if (mLabelList.Count > 0)
        {
            foreach (UILabel item in mLabelList)
            {
                // Null entries are skipped, and labels already using the font are not reassigned.
                if (item != null && item.bitmapFont != Global.ShouChongFont)
                {
                    item.bitmapFont = Global.ShouChongFont;
                }
            }
        }
	}	
}
