/*
 * Manages the stack of new-function notices and is reached through the static Instance set in
 * Awake. Call SetNewFunctionNotice before ParseXmlAndTween, which parses the XML and drops a
 * notice whose Key is already shown or waiting. Up to MAX_NOTICE_COUNT notices are shown, stacked
 * upward from STARTY in steps of INCREASE; the rest wait in a queue. CloseTween removes one
 * notice, then either promotes the oldest waiting notice or slides the notices above the closed
 * one down a slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class NewFunctionNoticeController : MonoBehaviour {
    /// <summary>
    /// Five slots at 112 apart put the shown notices at y = 280, 392, 504, 616 and 728.
    /// </summary>
    private const int MAX_NOTICE_COUNT = 5;
    private const int INCREASE=112;
    private const float STARTY = 280f;
    public const float TWEEN_TIME = 0.2f;
    public const float FIXED = -0.2f;
    private List<string> _keys = new List<string>();
    private List<GameObject> _showNotices;
    private Queue<GameObject> _waitNotices;
    private NewFunctionNotice _notice;
    private static NewFunctionNoticeController _newFuncControl;
    public static NewFunctionNoticeController Instance
    {
        get { return _newFuncControl; }
        // The setter does nothing; Instance changes only in Awake, where it is set to the most
        // recently awoken controller.
        private set { }
    }
    public void Show() {
        this.gameObject.SetActive(true);
    }
    public void Hide() {
        this.gameObject.SetActive(false);
    }
    void Awake()
    {
        _newFuncControl = this;
        _waitNotices = new Queue<GameObject>();
        _showNotices = new List<GameObject>();
    }
    public void ParseXmlAndTween(string xml)
    {
        GameObject go = _notice.ParseXml(xml);
        string key = _notice.Key;
        // Keys are tracked for both shown and waiting notices, so a duplicate is destroyed at once
        // and never queued.
        if (_keys.Contains(key))
        {
            Destroy(go);
            go = null;
        }
        else
        {
            _keys.Add(key);
        }

        if (go != null)
        {
            // The notice is queued even when a slot is free. While fewer than five are shown the
            // queue is empty, so AddNoticeAndTween dequeues this same object straight away.
            _waitNotices.Enqueue(go);
            if (_showNotices.Count < MAX_NOTICE_COUNT)
            {
                _showNotices.Add(go);
                AddNoticeAndTween();
            }
        }
    }

    private void AddNoticeAndTween()
    {
        GameObject go = _waitNotices.Peek();
        TweenAdd(go);
        _waitNotices.Dequeue();
    }

    private void TweenAdd(GameObject go)
    {
        // The new notice slides to the bottom slot over 0.4 seconds, and TweenShowUp then pushes
        // the older notices up.
        iTween.MoveTo(go,
            iTween.Hash(  "y", STARTY,
                        "easeType", "linear", 
                        "islocal", true,
                        "time", 0.4f));
        TweenShowUp();
    }
    /// <summary>
    /// 将原有的需要动画的物体向上移动一位
    /// </summary>
    public void TweenShowUp()
    {
        // The last entry is the notice just added, so the loop covers only older ones. With three
        // shown, endY starts at 280 + 112 * 2 = 504: the oldest goes to 504 and the next to 392.
        // Each moves only if it currently sits at or below its target. The delay lets the new
        // notice start moving first.
        float endY = STARTY + INCREASE * (_showNotices.Count - 1);
        // During a close, the closed notice has not yet been destroyed, so its height becomes the
        // top target. Once Unity destroys it, the reference compares equal to null and the formula
        // applies again.
        if (_closedNotice != null)
        {
            endY = _closedNotice.transform.localPosition.y;
        }
        for (int i = 0; i < _showNotices.Count-1; i++)
        {
            GameObject go = _showNotices[i];
            if (go == null)
            {
                continue;
            }
            float currY = go.transform.localPosition.y;
            if (currY <= endY)
            {
                StopLastItween(go);
				iTween.MoveTo(go, iTween.Hash( "y",endY,"easeType", "linear","islocal", true,"time",TWEEN_TIME,"delay",TWEEN_TIME));
                endY -= INCREASE;
            }
        }
    }
    public static void StopLastItween(GameObject go)
    {
        iTween tween = go.GetComponent<iTween>();
        if (tween != null)
        {
             iTween.Stop(go);
        }
    }
    public void SetNewFunctionNotice(NewFunctionNotice notice)
    {
        _notice = notice;
    }

    private GameObject _closedNotice;
    /// <summary>
    /// The closed notice must still exist while the others are rearranged around its position, so
    /// destruction comes last. The controller deactivates itself once nothing is shown.
    /// </summary>
    public void CloseTween(GameObject go)
    {
        _closedNotice = go;
        CloseTween();
        _keys.Remove(go.GetComponent<NewFunctionNotice>().Key);
        Destroy(_closedNotice);
        if (_showNotices.Count == 0)
        {
            this.gameObject.SetActive(false);
        }
    }
    private void CloseTween()
    {
         // Notices that only ever waited are never in the shown list: they leave the queue, and
         // nothing is shifted for them.
         if (!_showNotices.Contains(_closedNotice))
         {
             _waitNotices = new Queue<GameObject>(_waitNotices.Where(go => go != _closedNotice));
             return;
         }
        _showNotices.Remove(_closedNotice);
        // A waiting notice takes the freed slot and enters at the bottom, pushing the rest up.
        // With nothing waiting, the stack closes the gap from above instead.
        if (_waitNotices.Count > 0)
        {
            GameObject go = _waitNotices.Peek();
            _waitNotices.Dequeue();
            _showNotices.Add(go);
            TweenAdd(go);
        }
        else
        {
            TweenShowDown();
        }
    }
    /// <summary>
    /// Only notices above the closed one drop by 112. For example, closing the notice at 392 moves
    /// the one at 504 to 392 and leaves the one at 280 in place.
    /// </summary>
    private void TweenShowDown()
    {
        foreach (GameObject go in _showNotices)
        {
            if (go == null)
            {
                continue;
            }            
            float currY = go.transform.localPosition.y;
            if (currY > _closedNotice.transform.localPosition.y)
            {
                StopLastItween(go);
                float desY = go.transform.localPosition.y - INCREASE;
                iTween.MoveTo(go, iTween.Hash("y", desY, "easeType", "easeInOutExpo", "islocal", true, "time", TWEEN_TIME));
            }
        }
    }
    /// <summary>
    /// Destroys every shown and waiting notice and forgets all keys, so the same functions can be
    /// announced again.
    /// </summary>
    public void ClearAll()
    {
        foreach (GameObject go in _showNotices)
        {
            Destroy(go);
        }
        foreach (GameObject go in _waitNotices)
        {
            Destroy(go);
        }
        _showNotices.Clear();
        _waitNotices.Clear();
        _keys.Clear();
    }
}
