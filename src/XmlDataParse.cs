using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using InterMsg;

/// <summary>
/// Turns what the server says about tasks, NPC talk and the team into the game screen's side
/// bar and dialogs, and follows the links found in them. It lives on the scene object "Game".
/// The side bar has a task view (TaskLabelData's labels) and a team view (mTeamLabels), chosen
/// by the task and team buttons: the chosen button shows sprite "an1", the other "an2".
/// </summary>
public class XmlDataParse : MonoBehaviour
{
	/// <summary>Liveness points that fill the bar.</summary>
	public const int LIVENESS_MAX = 220;
	/// <summary>Seconds the liveness bar takes to move.</summary>
	public const float LIVENESS_ANIM_TIME = 1f;

	public static XmlDataParse mInstance;
	/// <summary>True until the first task list of a session has been shown.</summary>
	public static bool mIsFirstOpenTask = true;

	public TaskLabelData taskLabelData;
	/// <summary>The task label chosen on the side bar.</summary>
	public UILabel mLeftTaskLabel;
	public UISprite TaskButtonBG;
	public UISprite TeamButtonBG;
	public GameObject mTaskView;
	public GameObject mTeamView;
	/// <summary>One label per team member in the team view.</summary>
	public List<UILabel> mTeamLabels = new List<UILabel>();
	/// <summary>The liveness bar: the y of its clip range goes from -80 (no points) to 0 (full).</summary>
	public UIPanel mLivenessPanel;
	/// <summary>Shows "+points" while the liveness bar moves.</summary>
	public UILabel mLivenessAddLab;

	/// <summary>The text of the last NPC talk.</summary>
	public string mDialogHtml = string.Empty;
	/// <summary>Who the last talk was with.</summary>
	public string mTalkNPCName = string.Empty;
	public uint mTalkSrcID;
	/// <summary>Set when the NPC's goods are asked for to sell to it rather than to buy.</summary>
	public bool mIsSell;

	/// <summary>The tasks as the server sent them, by id.</summary>
	public Dictionary<int, InterTask> mTasks = new Dictionary<int, InterTask>();
	/// <summary>The side bar's task table, by id.</summary>
	public Dictionary<int, TaskData> mTaskMap = new Dictionary<int, TaskData>();

	private Coroutine mLivenessAnim;
	/// <summary>Names of the members shown in the team view, in order.</summary>
	private List<string> mTeamNames = new List<string>();

	void Awake()
	{
		mInstance = this;
	}

	void Start()
	{
		if (mLeftTaskLabel == null && taskLabelData != null)
		{
			mLeftTaskLabel = taskLabelData.startLabel;
		}
	}

	#region tasks
	/// <summary>
	/// A task came or changed: it is kept and the side bar shows the tasks again. A task with an
	/// empty description has ended and leaves the list.
	/// </summary>
	public void GetTaskData(string shortDesp, string name, int taskId, int state, int param1, int param2, int param3, int param4)
	{
		if (string.IsNullOrEmpty(shortDesp))
		{
			mTasks.Remove(taskId);
			mTaskMap.Remove(taskId);
		}
		else
		{
			InterTask task = new InterTask();
			task.mTaskID = taskId;
			task.mName = name;
			task.mState = state;
			task.mShortDesp = shortDesp;
			task.mParam_1 = param1;
			task.mParam_2 = param2;
			task.mParam_3 = param3;
			task.mParam_4 = param4;
			mTasks[taskId] = task;
			TaskData data = new TaskData();
			data.mDesp = shortDesp;
			mTaskMap[taskId] = data;
		}
		UpdateTaskData();
	}

	/// <summary>Shows the kept tasks on the side bar again.</summary>
	public void UpdateTaskData()
	{
		if (taskLabelData == null)
		{
			return;
		}
		if (mLeftTaskLabel == null)
		{
			mLeftTaskLabel = taskLabelData.startLabel;
		}
		taskLabelData.Init(mTaskMap);
		if (mIsFirstOpenTask && mTaskMap.Count > 0)
		{
			mIsFirstOpenTask = false;
			taskLabelData.ResetEffectPos();
		}
	}

	/// <summary>Runs the task of the chosen label: the server is asked for its next step.</summary>
	public void StartToGetTask()
	{
		if (taskLabelData == null || mLeftTaskLabel == null || mLeftTaskLabel.text == string.Empty)
		{
			return;
		}
		int taskId = taskLabelData.GetIDByDesc(mLeftTaskLabel);
		if (taskId < 0)
		{
			return;
		}
		DisplayMap.mIsDoingTask = true;
		DisplayMap.mIsDoTask = true;
		Global.mInterClient.IconTalk("task", string.Empty, taskId.ToString());
	}
	#endregion

	#region side bar
	/// <summary>The task button: the side bar shows the tasks.</summary>
	public void TaskButtonClick()
	{
		if (TaskButtonBG != null)
		{
			TaskButtonBG.spriteName = "an1";
		}
		if (TeamButtonBG != null)
		{
			TeamButtonBG.spriteName = "an2";
		}
		if (mTaskView != null)
		{
			mTaskView.SetActive(true);
		}
		if (mTeamView != null)
		{
			mTeamView.SetActive(false);
		}
	}

	/// <summary>
	/// Writes the team (the client's mTeamInfo: a list of members, each a dictionary with "name"
	/// and "level") into the team view's labels.
	/// </summary>
	public void GetTeamInfo()
	{
		List<string> names = new List<string>();
		List<string> lines = new List<string>();
		foreach (object member in InterMsg.Client.WireValue.Entries(Global.mInterClient.mTeamInfo))
		{
			IDictionary m = member as IDictionary;
			if (m == null || !m.Contains("name"))
			{
				continue;
			}
			string name = m["name"].ToString();
			names.Add(name);
			lines.Add(m.Contains("level") ? name + " Lv." + m["level"] : name);
		}
		for (int i = 0; i < mTeamLabels.Count; i++)
		{
			mTeamLabels[i].text = i < lines.Count ? lines[i] : string.Empty;
		}
		mTeamNames = names;
	}

	/// <summary>
	/// Writes the team with each member's state (the client's mTeamSta: member name to state
	/// text) after the name.
	/// </summary>
	public void GetTeamData()
	{
		GetTeamInfo();
		IDictionary states = Global.mInterClient.mTeamSta as IDictionary;
		if (states == null)
		{
			return;
		}
		for (int i = 0; i < mTeamLabels.Count && i < mTeamNames.Count; i++)
		{
			if (states.Contains(mTeamNames[i]))
			{
				mTeamLabels[i].text += " " + states[mTeamNames[i]];
			}
		}
	}
	#endregion

	#region talk and links
	/// <summary>An NPC (or player link) talks: the text is kept and the dialog opens with it.</summary>
	public void GetTalkData(string title, string msg, uint srcid)
	{
		mTalkNPCName = title ?? string.Empty;
		mDialogHtml = msg ?? string.Empty;
		mTalkSrcID = srcid;
		InterSource.Msgparam show = new InterSource.Msgparam();
		show.msgType = UIMsgType.SHOWDIALOGPANEL;
		show.param = mDialogHtml;
		Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(show);
	}

	/// <summary>
	/// Follows a link of a dialog, task or activity entry:
	/// "fly:map,x,y" moves there; "local_..." marks an entry handled on this screen and sends
	/// nothing; any other "script:param" (or a bare "script") is said to that server script on
	/// behalf of npcName, and a "sell" script asks for the NPC's goods to sell to it. A link
	/// followed from a dialog closes the dialog.
	/// </summary>
	public void ParseLinkText(string link, string npcName, bool fromDialog, int srcid)
	{
		if (string.IsNullOrEmpty(link) || link.StartsWith("local_"))
		{
			return;
		}
		string text = link.Trim().Trim('[', ']', '"');
		int colon = text.IndexOf(':');
		string script = colon < 0 ? text : text.Substring(0, colon);
		string param = colon < 0 ? srcid.ToString() : text.Substring(colon + 1);
		if (script == "fly")
		{
			string[] place = param.Split(',');
			int x = 0;
			int y = 0;
			if (place.Length > 2)
			{
				int.TryParse(place[1], out x);
				int.TryParse(place[2], out y);
			}
			Fly(place[0], x, y, 1, npcName ?? string.Empty, 10);
		}
		else
		{
			mIsSell = script == "sell";
			Global.mInterClient.IconTalk(script, npcName ?? string.Empty, param);
		}
		if (fromDialog)
		{
			InterSource.Msgparam close = new InterSource.Msgparam();
			close.msgType = UIMsgType.QUITDIALOGPANEL;
			Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(close);
		}
	}

	/// <summary>Sends the main character to a point of a map (type 1 walks the last part, cost in coins).</summary>
	public void Fly(string map, int x, int y, int type, string npcName, int cost)
	{
		if (DisplayMap.mTarget != null)
		{
			DisplayMap.mTarget.StopMove();
		}
		Global.mInterClient.Fly(map, x, y, type, npcName, cost);
	}
	#endregion

	#region liveness
	/// <summary>Points were gained: the bar moves to the new total, showing "+points".</summary>
	public void doAddLivenessAnim(int addPoint)
	{
		if (mLivenessAddLab != null)
		{
			mLivenessAddLab.text = "+" + addPoint;
			mLivenessAddLab.gameObject.SetActive(true);
		}
		StartLivenessAnim();
	}

	/// <summary>The bar moves to the current total.</summary>
	public void doAddLivenessAnim()
	{
		StartLivenessAnim();
	}

	void StartLivenessAnim()
	{
		if (mLivenessPanel == null)
		{
			return;
		}
		if (mLivenessAnim != null)
		{
			StopCoroutine(mLivenessAnim);
		}
		mLivenessAnim = StartCoroutine(LivenessAnim());
	}

	IEnumerator LivenessAnim()
	{
		Vector4 range = mLivenessPanel.clipRange;
		float from = range.y;
		float to = -80f + (float)Mathf.Min(DisplayMap.mAllActivityLevelPoint, LIVENESS_MAX) / LIVENESS_MAX * 80f;
		float time = 0f;
		while (time < LIVENESS_ANIM_TIME)
		{
			time += Time.deltaTime;
			float y = from + (to - from) * Mathf.Clamp01(time / LIVENESS_ANIM_TIME);
			range = mLivenessPanel.clipRange;
			mLivenessPanel.clipRange = new Vector4(range.x, y, range.z, range.w);
			yield return null;
		}
		if (mLivenessAddLab != null)
		{
			mLivenessAddLab.gameObject.SetActive(false);
		}
		mLivenessAnim = null;
	}
	#endregion

	/// <summary>Forgets the session's tasks, talk, team view and liveness animation.</summary>
	public void CleanData()
	{
		mTasks.Clear();
		mTaskMap.Clear();
		mDialogHtml = string.Empty;
		mTalkNPCName = string.Empty;
		mTalkSrcID = 0;
		mIsSell = false;
		if (taskLabelData != null)
		{
			taskLabelData.ClearLabels();
			// The rows' arrow and effect go with their text.
			taskLabelData.arrowControl.SendMessage("HideAll");
			taskLabelData.mtexiao.SetActive(false);
		}
		foreach (UILabel label in mTeamLabels)
		{
			label.text = string.Empty;
		}
		mTeamNames.Clear();
		if (mLivenessAnim != null)
		{
			StopCoroutine(mLivenessAnim);
			mLivenessAnim = null;
		}
		if (mLivenessAddLab != null)
		{
			mLivenessAddLab.gameObject.SetActive(false);
		}
	}
}
