using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The task window. It lists the tasks the player has, as the left task list of the HUD
/// (TaskLabelData) shows them, one row per label.
/// </summary>
public class TaskController : MonoBehaviour
{
	/// <summary>The rows of the window.</summary>
	public List<UILabel> mTaskLabels = new List<UILabel>();

	/// <summary>The tasks shown, in order.</summary>
	public List<string> mTasks = new List<string>();

	void Start()
	{
		UpdateTaskUI();
	}

	/// <summary>Reads the task list again and redraws the rows.</summary>
	public void UpdateTaskUI()
	{
		mTasks.Clear();
		TaskLabelData taskList = Object.FindObjectOfType<TaskLabelData>();
		if (taskList != null && taskList.tasklabels != null)
		{
			foreach (UILabel label in taskList.tasklabels)
			{
				if (label != null && !string.IsNullOrEmpty(label.text))
				{
					mTasks.Add(label.text);
				}
			}
		}
		for (int i = 0; i < mTaskLabels.Count; i++)
		{
			if (mTaskLabels[i] != null)
			{
				mTaskLabels[i].text = i < mTasks.Count ? mTasks[i] : string.Empty;
			}
		}
	}
}
