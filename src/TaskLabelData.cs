/*
 * Fills a fixed list of NGUI task labels from a map of task IDs to TaskData, keeps which task ID
 * each label shows, and moves a highlight effect and a pointing arrow to the selected and
 * recommended rows. Init clears the rows and places the selected task. It then fills the rest with
 * reachable tasks in the order of _recommendTaskIDList, then the remaining reachable ones in map
 * order, and last the tasks whose text contains 级可接. The selected row is shared with the
 * XmlDataParse on the Game object through its mLeftTaskLabel, which the arrow logic reads back.
 * After filling, the row holding the best-ranked reachable task becomes the recommendation, and
 * arrowControl is told to point at it or to hide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using UnityEngine;
public class TaskLabelData : MonoBehaviour
{
    #region static member
    /// <summary>
    /// Task IDs. Their position in _recommendTaskIDList, not their numeric value, sets priority.
    /// </summary>
    public const int TASK_MAIN = 150;
    public const int TASK_XYCM = 100;
    public const int TASK_XYCM_OVER = 151;
    public const int TASK_JYFB = 102;
    public const int TASK_CJ = 103;
    public const int TASK_CJ_OVER = 405;
    public const int TASK_WXLH = 107;
    public const int TASK_WXLH_OVER = 324;
    public const int TASK_TMZC = 104;
    public const int TASK_SZDL = 322;

    #endregion static member

    #region inspector member

    /// <summary>
    /// Rows in display order. _recommendIndex and the arrow messages refer to positions in this
    /// list.
    /// </summary>
    public List<UILabel> tasklabels;
    public UILabel startLabel;
    /// <summary>
    /// Effect placed at the selected row's height. mxuanzhong is placed 33 units above it by
    /// EffectPositionControl.
    /// </summary>
    public GameObject mtexiao;
    public GameObject mxuanzhong;
    public GameObject arrowControl;

    #endregion inspector member

    #region private member

    /// <summary>
    /// Task names searched for in a row's text by ShowNotice to build a suggestion.
    /// </summary>
    private string[] _notices = { "经验副本", "降妖除魔", "三足鼎立", "屠魔战场" };
    /// <summary>
    /// Which task ID each filled row shows. It is cleared at the start of each Init and rebuilt by
    /// InsertData.
    /// </summary>
    private Dictionary<UILabel, int> _LabelIDMap;
    private XmlDataParse _xmlDataParse;
    private float _alphaSpeed = 0.03f;
    private UISprite _choosedSprite;
    /// <summary>
    /// Row index of the recommended task, or -1 when no row holds one. It is recomputed by each
    /// GetMinOrder call.
    /// </summary>
    private int _recommendIndex = -1;
    /// <summary>
    /// Priority order for both filling rows and choosing the recommendation. A lower index wins, so
    /// TASK_MAIN ranks first.
    /// </summary>
    private int[] _recommendTaskIDList = { TASK_MAIN, TASK_XYCM, TASK_XYCM_OVER, TASK_JYFB, TASK_SZDL, TASK_CJ, TASK_CJ_OVER, TASK_WXLH, TASK_WXLH_OVER, TASK_TMZC };

    #endregion

    #region MonoBehaviour

    private void Awake()
    {
        InitXmlDataParse();
        _LabelIDMap = new Dictionary<UILabel, int>();
    }

    private void ChangeChoosedAlpha()
    {
        if (mxuanzhong.activeSelf)
        {
            float alpha = _choosedSprite.alpha;
            // Each call moves alpha by 0.03 and reverses direction once alpha drops below 0.2 or
            // reaches 1, so the highlight pulses roughly between those bounds.
            if (alpha < 0.2 || alpha >= 1)
            {
                _alphaSpeed = -_alphaSpeed;
            }
            _choosedSprite.alpha = alpha + _alphaSpeed;
        }
    }
    #endregion MonoBehaviour
    #region private function

    public UILabel GetEmptyLabel()
    {
        foreach (UILabel label in tasklabels)
        {
            if (label.text == string.Empty)
            {
                return label;
            }
        }
        return null;
    }

    public void ClearLabels()
    {
        foreach (UILabel label in tasklabels)
        {
            label.text = string.Empty;
        }
    }

    /// <summary>
    /// Falls back to startLabel as the selected row, both for the effects and for the parser.
    /// </summary>
    public void ResetEffectPos()
    {
        EffectPositionControl(startLabel, mtexiao, mxuanzhong);
        InitXmlDataParse();
        _xmlDataParse.mLeftTaskLabel = startLabel;
    }

    #endregion private function
    #region chooseEvent

    private void InitXmlDataParse()
    {
        if (_xmlDataParse == null)
        {
            _xmlDataParse = GameObject.Find("Game").GetComponent<XmlDataParse>();
        }
    }


    /// <summary>
    /// Clicks on empty rows do nothing. mLeftTaskLabel is set before the arrow update because
    /// isDoingRecommendTask compares it with the recommended row, and before the parser starts the
    /// task.
    /// </summary>
    public void StartToGetTask(GameObject go)
    {
        UILabel clickedLabel = go.GetComponent<UILabel>();
        if (clickedLabel.text == string.Empty)
        {
            return;
        }
        EffectPositionControl(clickedLabel, mtexiao, mxuanzhong);
        _xmlDataParse.mLeftTaskLabel = clickedLabel;
        ShowArrowWhenChoosed(clickedLabel);
        _xmlDataParse.StartToGetTask();
    }

    /// <summary>
    /// True only when a recommendation exists, DisplayMap reports a task in progress, and the
    /// selected row is the recommended one.
    /// </summary>
    bool isDoingRecommendTask()
    {
        if (_recommendIndex == -1)
        {
            return false;
        }
        if (!DisplayMap.mIsDoingTask)
        {
            return false;
        }
        if (tasklabels.IndexOf(_xmlDataParse.mLeftTaskLabel) != _recommendIndex)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Uses the _recommendIndex left by the last GetMinOrder call. It hides the arrow while the
    /// recommended task is being done and otherwise points at it.
    /// </summary>
    public void ShowArrowWhenChoosed(UILabel chooseLabel)
    {
        if (tasklabels == null)
        {
            return;
        }
        int index = tasklabels.IndexOf(chooseLabel);
        if (isDoingRecommendTask())
        {
            HideAllArrow();
        }
        else
        {
            ShowRecommendArrow();
        }
    }

    public void ShowRecommendArrow()
    {
        //截获不经过此脚本的操作
        if (!arrowControl.activeInHierarchy)
        {
            return;
        }
        arrowControl.SendMessage("ShowArrow", _recommendIndex);
    }

    public void HideAllArrow()
    {
        //截获不经过此脚本的操作
        if (!arrowControl.activeInHierarchy)
        {
            return;
        }
        arrowControl.SendMessage("HideAll");
    }

    private void ShowNotice(UILabel nextlabel)
    {
        // Appends one suggestion for each notice name found in the row text, so a text naming two
        // of them gets two suggestions.
        string message = "当前等级不足";
        foreach (string notice in _notices)
        {
            if (nextlabel.text.Contains(notice))
            {
                message = message + ", 请去" + notice + "快速提升等级";
            }
        }
        Global.Alert(message);
    }



    private UILabel GetNextTaskLabel(UILabel chooseLabel)
    {
        // Wraps around to the start. With 5 rows, index 4 gives row 0, and a label not in the list
        // (index -1) also gives row 0.
        int index = tasklabels.IndexOf(chooseLabel);
        return tasklabels[(index + 1) % tasklabels.Count];
    }

    private bool TaskUnreachable(string taskdesp)
    {
        // Rows whose text contains 级可接 count as unreachable. They get no recommendation priority
        // and are placed after all other tasks.
        if (taskdesp.Contains("级可接"))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 对特效的位置进行控制
    /// </summary>
    /// <param name="label">特效放到什么位置</param>
    /// <param name="effect">显示特效</param>
    /// <param name="choosed">显示选中提示</param>
    private void EffectPositionControl(UILabel label, GameObject effect, GameObject choosed)
    {
        // An empty row hides the effect and leaves both objects where they were. The effect is
        // switched on only when no task is in progress; otherwise its visibility is left
        // unchanged.
        if (label.text == string.Empty)
        {
            effect.gameObject.SetActive(false);
            return;
        }
        else if (!DisplayMap.mIsDoingTask)
        {
            effect.gameObject.SetActive(true);
        }

        Transform effectTransform = effect.transform;
        Transform choosedTransform = choosed.transform;
        Transform labelTransform = label.transform;
        float h = labelTransform.localPosition.y;
        effectTransform.localPosition = new Vector3(effectTransform.localPosition.x, h, effectTransform.localPosition.z);
        // The highlight sits 33 units above the row's local y. For example, a row at y -50 puts it
        // at -17.
        choosedTransform.localPosition = new Vector3(choosedTransform.localPosition.x, h + 33, choosedTransform.localPosition.z);
    }


    public void Init(GameObject leftTaskGo, string taskDesc, int id, Dictionary<int, TaskData> mTaskMap)
    {
        // Old row-to-ID entries are dropped first, so afterwards only tasks placed during this
        // call are known.
        ResetDescMap();
        if (taskDesc == string.Empty)
        {
            ResetEffectPos();
            return;
        }
        UILabel leftTaskLabel = leftTaskGo.GetComponent<UILabel>();
        // May move the selection to another row before anything is written.
        leftTaskLabel = SetChooseLabelWhenCountLessThanLabels(mTaskMap, leftTaskLabel);
        if (leftTaskLabel != null)
        {
            ClearLabels();
            // An unreachable selected task is not written. Its row stays empty, so SetOtherTask
            // can fill it with another task.
            if (!TaskUnreachable(taskDesc))
            {
                InsertData(leftTaskLabel, taskDesc, id);
            }
            SetOtherTask(id, leftTaskLabel, mTaskMap);
        }
        // Runs after all rows are filled, so GetMinOrder sees the final mapping.
        ShowArrow();
    }

    UILabel SetChooseLabelWhenCountLessThanLabels(Dictionary<int, TaskData> mTaskMap, UILabel leftTaskLabel)
    {
        // With a single task the first row is always chosen.
        if (mTaskMap.Count == 1)
        {
            leftTaskLabel = tasklabels[0];
        }
        else if (mTaskMap.Count < tasklabels.Count)
        {
            //如果当前点在taskmap的元素之下
            if (tasklabels.IndexOf(leftTaskLabel) >= mTaskMap.Count)
            {
                // Example: 5 labels, 3 tasks, click on row 5 (index 4 of 0..4): the selection
                // moves up to row 3, the last one that gets a task.
                leftTaskLabel = tasklabels[mTaskMap.Count - 1];
            }
        }
        // Moves the effects and sets the parser's selected row to the resulting label.
        ChooseLabel(leftTaskLabel);
        return leftTaskLabel;
    }

    void ResetDescMap()
    {
        if (_LabelIDMap == null)
        {
            _LabelIDMap = new Dictionary<UILabel, int>();
        }
        else
        {
            _LabelIDMap.Clear();
        }
    }

    public void ShowArrow()
    {
        if (GetMinOrder() != null && !isDoingRecommendTask())
        {
            ShowRecommendArrow();
        }
        else
        {
            HideAllArrow();
        }
    }

    /// <summary>
    /// Scans rows in order and returns the best priority found, recording its row in
    /// _recommendIndex as a side effect. For example, rows showing tasks 102, 150 and 107 give
    /// orders 3, 0 and 7, so it returns 0 and sets _recommendIndex to 1.
    /// </summary>
    int? GetMinOrder()
    {
        _recommendIndex = -1;
        int? minOrder = null;
        for (int i = 0; i < tasklabels.Count; i++)
        {
            UILabel label = tasklabels[i];
            if (!_LabelIDMap.ContainsKey(label))
            {
                continue;
            }
            int taskid = _LabelIDMap[label];
            int? order = getOrderInRecommendTaskIDList(taskid);
            if (order == null)
            {
                continue;
            }
            minOrder = SetMinOrderAndRecomendIndex(minOrder, i, order);
        }
        return minOrder;
    }

    int? SetMinOrderAndRecomendIndex(int? minOrder, int i, int? order)
    {
        int? tempMin = minOrder;
        // Strict less-than means that on equal priority the earlier row keeps the recommendation.
        if (minOrder == null || order != null && minOrder != null && order < minOrder)
        {
            tempMin = order;
            _recommendIndex = i;
        }
        return tempMin;
    }

    /// <summary>
    /// Finds the row showing taskid and checks that row's text. A task shown on no row counts as
    /// reachable.
    /// </summary>
    public bool TaskUnreachable(int taskid)
    {
        foreach (UILabel label in _LabelIDMap.Keys)
        {
            if (taskid == _LabelIDMap[label])
            {
                return TaskUnreachable(label.text);
            }
        }
        return false;
    }

    private int? getOrderInRecommendTaskIDList(int taskid)
    {
        for (int i = 0; i < _recommendTaskIDList.Length; i++)
        {
            // Tasks outside the list, or whose row text marks them unreachable, get no priority.
            if (taskid == _recommendTaskIDList[i] && !TaskUnreachable(taskid))
            {
                return i;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns -1 when the label has no task mapped.
    /// </summary>
    public int GetIDByDesc(UILabel label)
    {
        int id = -1;
        try
        {
            id = _LabelIDMap[label];
        }
        catch
        {

        }
        return id;
    }

    private void InsertData(UILabel label, string xml, int id)
    {
        xml = ParseXML(xml);
        xml = ReplaceCLRF(xml);
        label.text = xml;
        if (_LabelIDMap == null)
        {
            _LabelIDMap = new Dictionary<UILabel, int>();
        }
        if (_LabelIDMap.ContainsKey(label))
        {
            _LabelIDMap[label] = id;
        }
        else
        {
            _LabelIDMap.Add(label, id);
        }
    }

    /// <summary>
    /// The selected row counts as filled only if InsertData wrote text to it. The fill passes then
    /// skip that row and never place its task twice.
    /// </summary>
    public void SetOtherTask(int id, UILabel leftTaskLabel, Dictionary<int, TaskData> mTaskMap)
    {
        Dictionary<UILabel, int> inserted = new Dictionary<UILabel, int>();
        if (leftTaskLabel.text != string.Empty)
        {
            inserted.Add(leftTaskLabel, id);
        }
        // The order of the passes sets the row order: recommended IDs come first, then the rest in
        // map key order. The second pass skips IDs that are already placed.
        InsertTaskByIdCollection(inserted, mTaskMap, _recommendTaskIDList);
        InsertTaskByIdCollection(inserted, mTaskMap, mTaskMap.Keys);
        InsertUnreachTask(mTaskMap, inserted);
    }

    void InsertUnreachTask(Dictionary<int, TaskData> mTaskMap, Dictionary<UILabel, int> inserted)
    {
        // Runs only while both free rows and unplaced tasks remain. Each free row then gets the
        // first map task not yet placed; by this point those are the tasks skipped as unreachable.
        if (inserted.Count < tasklabels.Count && inserted.Count < mTaskMap.Count)
        {
            foreach (UILabel label in tasklabels)
            {
                if (!inserted.ContainsKey(label))
                {
                    InsertUnreachTask(label, inserted, mTaskMap);
                }
            }
        }
    }

    void InsertUnreachTask(UILabel label, Dictionary<UILabel, int> inserted, Dictionary<int, TaskData> mTaskMap)
    {
        foreach (int taskid in mTaskMap.Keys)
        {
            if (!inserted.ContainsValue(taskid))
            {
                inserted.Add(label, taskid);
                InsertData(label, mTaskMap[taskid].mDesp, taskid);
                return;
            }
        }
    }

    /// <summary>
    /// index only moves forward, and every row before it is filled. So by the time it would pass
    /// the end, the inserted count already equals the row count and the loop stops first. Returns
    /// how many tasks this pass placed.
    /// </summary>
    int InsertTaskByIdCollection(Dictionary<UILabel, int> inserted, Dictionary<int, TaskData> mTaskMap, IEnumerable collection)
    {
        int count = 0;
        int index = 0;
        foreach (int taskid in collection)
        {
            if (inserted.Count >= tasklabels.Count)
            {
                break;
            }
            if (!FindEmptyLabelIndex(inserted, ref index))
            {
                return count;
            }
            if (inserted.ContainsValue(taskid))
            {
                continue;
            }
            if (mTaskMap.ContainsKey(taskid))
            {
                InsertLabel(inserted, mTaskMap, ref index, ref count, taskid);
            }
        }
        return count;
    }

    void InsertLabel(Dictionary<UILabel, int> inserted, Dictionary<int, TaskData> mTaskMap, ref int index, ref int count, int taskid)
    {
        // Unreachable tasks are skipped without advancing index, so the row stays free for the
        // next ID.
        if (TaskUnreachable(mTaskMap[taskid].mDesp))
        {
            return;
        }
        InsertData(tasklabels[index], mTaskMap[taskid].mDesp, taskid);
        inserted.Add(tasklabels[index], taskid);
        count++;
        index++;
    }

    bool FindEmptyLabelIndex(Dictionary<UILabel, int> inserted, ref int index)
    {
        // Steps past rows already filled, such as the selected row. Returns false when no free row
        // remains from index onward.
        while (inserted.ContainsKey(tasklabels[index]))
        {
            index++;
            if (index >= tasklabels.Count)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Rebuilds text split on [RRGGBB] color tags. It starts green, turns the third segment red,
    /// and after that segment's first [-] switches to [FBDA53]; all other [-] closers are dropped.
    /// For example, "[ffffff]A[-][ffffff]B[-]C" becomes "[00ff00]A[-][ff0000]B[-][FBDA53]C[-]".
    /// </summary>
    private string ChangeColor(string str)
    {
        Regex regex = new Regex("\\[[0-9A-Fa-f]{6}\\]");
        string[] strarr = regex.Split(str);
        string ret = "[00ff00]";
        for (int i = 0; i < strarr.Length; ++i)
        {
            Regex reg = new Regex("\\[-\\]");
            string[] parts = reg.Split(strarr[i]);
            if (i == 2)
            {
                ret += "[-][ff0000]";
            }

            int j = 0;
            foreach (string part in parts)
            {

                if (i == 2 && j == 1)
                {
                    ret += "[-]" + "[FBDA53]" + part;
                }
                else
                {
                    ret += part;
                }
                j++;
            }

        }
        ret += "[-]";
        return ret;
    }

    //替换掉回车换行    
    private string ReplaceCLRF(string str)
    {
        List<int> nidx = new List<int>();
        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] == '\n')
            {
                nidx.Add(i);
            }
        }
        // Only the second line break is replaced, by ten spaces, which joins the second and third
        // lines. For example, "a\nb\nc" becomes "a\nb          c".
        if (nidx.Count < 2)
        {
            return str;
        }
        int index = nidx[1];

        return str.Substring(0, index) + "          " + str.Substring(index + 1);
    }
    //解析XML    
    private string ParseXML(string xml)
    {
        XmlDocument doc = new XmlDocument();
        // With no resolver, external references in the text are not fetched.
        doc.XmlResolver = null;
        try
        {
            doc.LoadXml(xml);
        }
        catch
        {
            // Text that is not well-formed XML is returned unchanged.
            doc = null;
        }

        if (doc != null)
        {
            XmlNodeList xnl = doc.GetElementsByTagName("label");
            if (xnl.Count > 0)
            {
                // Only the first label element's text attribute is used.
                xml = xnl[0].Attributes["text"].Value;
            }

        }

        return xml;
    }

    #endregion private function

    #region Extended

    /// <summary>
    /// Same fill as the other Init but with no preferred row. If the parser's selected row ends up
    /// empty, the selection falls back to startLabel.
    /// </summary>
    public void Init(Dictionary<int, TaskData> taskMap)
    {
        ResetDescMap();
        ClearLabels();
        Dictionary<UILabel, int> inserted = new Dictionary<UILabel, int>();
        InsertTaskByIdCollection(inserted, taskMap, _recommendTaskIDList);
        InsertTaskByIdCollection(inserted, taskMap, taskMap.Keys);
        InsertUnreachTask(taskMap, inserted);
        if (_xmlDataParse.mLeftTaskLabel.text == string.Empty)
        {
            ResetEffectPos();
        }
        ShowArrow();
    }

    #endregion

    #region 冻结状态下的特殊处理方法

    internal void SwapMain()
    {
    }

    UILabel getOther(UILabel l1, UILabel l2)
    {
        foreach (UILabel label in tasklabels)
        {
            if (label != l1 && label != l2)
            {
                return label;
            }
        }
        return null;
    }

    /// <summary>
    /// The texts always swap, but the IDs swap only when both rows are mapped.
    /// </summary>
    void Swap(UILabel l1, UILabel l2)
    {
        string temp = l1.text;
        l1.text = l2.text;
        l2.text = temp;
        if (_LabelIDMap.ContainsKey(l1) && _LabelIDMap.ContainsKey(l2))
        {
            int t = _LabelIDMap[l1];
            _LabelIDMap[l1] = _LabelIDMap[l2];
            _LabelIDMap[l2] = t;
        }
    }

    /// <summary>
    /// Finds the text of the row mapped to TASK_MAIN, then returns the first row with that text.
    /// With no main task mainText stays empty, so this returns the first empty row, or null.
    /// </summary>
    UILabel GetMainLabel()
    {
        string mainText = string.Empty;
        foreach (UILabel label in _LabelIDMap.Keys)
        {
            if (_LabelIDMap[label] == TASK_MAIN)
            {
                mainText = label.text;
            }
        }
        foreach (UILabel label in tasklabels)
        {
            if (label.text == mainText)
            {
                return label;
            }
        }
        return null;
    }

    void ChooseLabel(UILabel label)
    {
        EffectPositionControl(label, mtexiao, mxuanzhong);
        _xmlDataParse.mLeftTaskLabel = label;
    }

    #endregion
}
