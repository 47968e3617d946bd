/*
 * Fills one list row with a task's name, progress, liveness and link, and in Goto follows that
 * link through the XmlDataParse on the object named Game once the main character's level reaches
 * the row's required level. SetData must run before Goto, because Goto compares against the level
 * that SetData parses.
 */
using UnityEngine;
using System;

public class HdItem : MonoBehaviour {

    public GameObject mFinishFlagButton;
    public UILabel mTaskNameLab;
    public UILabel mJinduLab;
    public UILabel mLivenessLab;
    public UILabel mTaskLevelLab;
    public bool mFinishFlag;// 是否完成状态
    public string mLinkText = string.Empty;
    public XmlDataParse _xmlDataParse;
    public UISprite mButton;

    /// <summary>
    /// Required level parsed in SetData. It stays 0 when task_level is not a number, so any
    /// character level of 0 or more passes the check in Goto.
    /// </summary>
    int level;
	void Start () 
    {
        _xmlDataParse = GameObject.Find("Game").GetComponent<XmlDataParse>();
    }

    void Update () 
    {
	
	}

    public void SetData(string task_name, string task_level, string task_process, string liveness, string link_text, bool finish_flag)
    {
        level = 0;
        float posX = 0;
        Int32.TryParse(task_level, out level);
        // The level label is shown only while the character is below the requirement. For example,
        // a requirement of "30" with level 25 shows "(30级)".
        if (Global.mInterClient.mMainCharacter.mLevel < level)
        {
            mTaskLevelLab.gameObject.SetActive(true);
            mTaskLevelLab.text = "(" + task_level + "级)";
        }

        if (mTaskLevelLab.gameObject.activeSelf)
        {
            posX = 100;
        }
        // While the level label is active, the name label is moved 100 units right of its current
        // x to make room.
        mTaskNameLab.transform.localPosition = new Vector3(mTaskNameLab.transform.localPosition.x + posX, mTaskNameLab.transform.localPosition.y, mTaskNameLab.transform.localPosition.z);

        mTaskNameLab.text = task_name;
        mJinduLab.text = task_process; 
        mLivenessLab.text = liveness;
        mLinkText = link_text;
        mFinishFlag = finish_flag;

        // Links containing local_denglu hide the row's button.
        if (link_text.Contains("local_denglu"))
        {
            mButton.gameObject.SetActive(false);
        }

        if (finish_flag)
        {
            mFinishFlagButton.SetActive(true);
        }
        else
        {
            mFinishFlagButton.SetActive(false);
        }
    }

    void Goto()
    {
        if (Global.mInterClient.mMainCharacter.mLevel >= level)
        {
            if (_xmlDataParse != null)
            {
                _xmlDataParse.ParseLinkText(mLinkText, string.Empty, false, 0);
            }
        }
        else
        {
            Global.Alert("您的等级不足，无法参与。");
        }
    }
}
