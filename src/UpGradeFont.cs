/*
 * At startup, switches each non-null listed label to Global.UpGradeFont and restyles it as
 * single-line white text without gradient or effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpGradeFont : MonoBehaviour
{
    public List<UILabel> mLabelList;
	void Start () 
    {
        if (mLabelList.Count > 0)
        {
            foreach (UILabel item in mLabelList)
            {
                // Labels already on this font skip the whole restyle, so their other settings stay
                // unchanged.
                if (item != null && item.bitmapFont != Global.UpGradeFont)
                {
                    item.bitmapFont = Global.UpGradeFont;
                    item.fontSize = 26;
                    // The label's size follows its text instead of clipping or shrinking it.
                    item.overflowMethod = UILabel.Overflow.ResizeFreely;
                    item.alignment = NGUIText.Alignment.Automatic;
                    item.applyGradient = false;
                    item.effectStyle = UILabel.Effect.None;
                    item.useFloatSpacing = false;
                    item.spacingX = -3;
                    item.maxLineCount = 1;
                    item.color = Color.white;
                    item.pivot = UIWidget.Pivot.TopRight; 
                }
            }
        }
	}	
}
