/*
 * On start, sizes the attached scroll bar's thumb and resets its foreground widget's scale.
 */
using UnityEngine;

public class EveryDayScroll : MonoBehaviour 
{
    UIScrollBar Scroll;
	void Start () 
    {
        Scroll = gameObject.GetComponent<UIScrollBar>();
        Scroll.barSize = 0.1667f;
        Scroll.Karl_IsChange = true;
        Scroll.foregroundWidget.transform.localScale = Vector3.one;
	}	
}
