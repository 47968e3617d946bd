using System.Collections.Generic;
using UnityEngine;

public static partial class GameScene
{
	/// <summary>Rows of the task side bar and the distance between them.</summary>
	const int TaskRows = 5;
	const float TaskRowHeight = 45f;

	/// <summary>
	/// The task side bar: rows L0..L4 (a click on a row runs its task), the effect and selection
	/// marker that follow the chosen row, and the arrows that point at the recommended task.
	/// </summary>
	static partial void BuildTasks(UIMsgReceive ui)
	{
		GameObject list = Child(ui.LeftTaskPanel, "TaskList");
		TaskLabelData tasks = list.AddComponent<TaskLabelData>();
		tasks.tasklabels = new List<UILabel>();
		GameObject arrows = Child(list, "TaskArrows");
		TaskArrowControl arrowControl = arrows.AddComponent<TaskArrowControl>();
		for (int i = 0; i < TaskRows; i++)
		{
			UILabel row = Label(list, "L" + i);
			row.transform.localPosition = new Vector3(0, -i * TaskRowHeight, 0);
			row.gameObject.AddComponent<BoxCollider>();
			UIButtonMessage click = row.gameObject.AddComponent<UIButtonMessage>();
			click.target = list;
			click.functionName = "StartToGetTask";
			tasks.tasklabels.Add(row);

			GameObject arrow = Child(arrows, "Arrow" + i);
			arrow.transform.localPosition = new Vector3(-40, -i * TaskRowHeight, 0);
			arrow.AddComponent<UISprite>().spriteName = "jiantou";
			arrow.AddComponent<TweenArrow>().x = -20;
			arrow.SetActive(false);
			arrowControl.mArrows.Add(arrow);
		}
		tasks.startLabel = tasks.tasklabels[0];
		tasks.mtexiao = Child(list, "TeXiao");
		tasks.mtexiao.SetActive(false);
		tasks.mxuanzhong = Child(list, "XuanZhong");
		tasks.mxuanzhong.AddComponent<UISprite>().spriteName = "xuanzhong";
		tasks.arrowControl = arrows;

		ui._xmlDataParse.taskLabelData = tasks;
		ui._xmlDataParse.mLeftTaskLabel = tasks.startLabel;
	}
}
