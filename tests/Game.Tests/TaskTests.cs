using System.Collections.Generic;
using System.Linq;
using InterMsg;
using InterSource;
using UnityEngine;
using Xunit;

public class TaskTests : System.IDisposable
{
	public TaskTests() { TestUtil.Fresh(); }

	// The announcement and task flags are static: none is left on for the tests that follow.
	public void Dispose()
	{
		ShortcutBarController.ShowNewFunctionEffect = false;
		DisplayMap.mIsDoingTask = false;
	}

	static UIMsgReceive Build()
	{
		GameScene.Build();
		EngineLoop.Step(0.02f);
		DisplayMap.mIsDoingTask = false;
		return Global.mUIReceive.GetComponent<UIMsgReceive>();
	}

	static void Post(UIMsgReceive ui, int type, object param)
	{
		ui.netToui(new Msgparam { msgType = type, param = param });
	}

	static void Tasks(UIMsgReceive ui, params object[] idDesp)
	{
		for (int i = 0; i < idDesp.Length; i += 2)
			Post(ui, (int)InterSourceList.uitouimsgtype.INSERT_TASK, new InterTask { mTaskID = (int)idDesp[i], mName = "任务 1", mShortDesp = (string)idDesp[i + 1] });
		EngineLoop.Step(0.02f);
	}

	static string[] Rows(TaskLabelData list) { return list.tasklabels.Select(l => l.text).ToArray(); }

	static bool[] Arrows(TaskLabelData list)
	{
		return list.arrowControl.GetComponent<TaskArrowControl>().mArrows.Select(a => a.activeSelf).ToArray();
	}

	static string Notice(string name) { return "<NewFunction><Function><lable text=\"开启" + name + "\"/><name>" + name + "</name></Function></NewFunction>"; }

	/// <summary>Six notices one after another: five stack up, 元神 waits below them.</summary>
	static List<GameObject> SixNotices(NewFunctionPanel panel)
	{
		foreach (string name in new[] { "技能", "锻造", "公会", "坐骑", "排行", "元神" })
			panel.AddNotice(Notice(name));
		return panel.transform.Cast<Transform>().Select(t => t.gameObject).ToList();
	}

	[Fact]
	public void TasksAndOpenedFunctionsFromTheServerFillTheBarAndTheNotices()
	{
		Servers.Start();
		UIMsgReceive ui = Build();
		Assert.True(Global.mInterClient.Connect());
		Assert.True(TestUtil.StepUntil(() => Servers.Current.Sessions.Count == 1));
		Servers.Current.Sessions[0].SendTasks();
		TaskLabelData list = ui._xmlDataParse.taskLabelData;
		Assert.True(TestUtil.StepUntil(() => list.tasklabels[4].text != "" && ui.mShortcutBar.NewFunctionTip.buffer.Count == 2));

		Assert.Equal(new[] { "L0", "L1", "L2", "L3", "L4" }, list.tasklabels.Select(l => l.name));
		Assert.Equal(new[] { "主线:拜见村长", "经验副本", "五行轮回", "支线:寻找药材", "屠龙(40级可接)" }, Rows(list));
		Assert.Equal(new[] { 150, 102, 107, 500, 600 }, list.tasklabels.Select(list.GetIDByDesc));
		Assert.Equal(new[] { true, false, false, false, false }, Arrows(list));
		Assert.Same(list.startLabel, ui._xmlDataParse.mLeftTaskLabel);
		NewFunctionNotice[] notices = ui.mShortcutBar.NewFunctionTip.mNoticePanel.GetComponentsInChildren<NewFunctionNotice>();
		Assert.Equal(new[] { "技能", "锻造" }, notices.Select(n => n.Key));
		Assert.Equal("新功能开启：装备强化", notices[1].clickPanelItems.label.text);

		// Leaving the game takes the rows away with their arrow and the chosen row's effect.
		UICamera.Click(list.tasklabels[1].gameObject);
		Assert.True(list.mtexiao.activeSelf);
		Servers.Current.Kick("");
		Assert.True(TestUtil.StepUntil(() => list.tasklabels[0].text == ""));
		Assert.Equal(new bool[5], Arrows(list));
		Assert.False(list.mtexiao.activeSelf);
	}

	[Fact]
	public void RowClicksSelectionArrowAndDescriptionRules()
	{
		Servers.Start();
		UIMsgReceive ui = Build();
		Assert.True(Global.mInterClient.Connect());
		Tasks(ui, 107, "五行轮回", 300, "<label text=\"破损", 102, "a\nb\nc");
		TaskLabelData list = ui._xmlDataParse.taskLabelData;
		// Malformed XML is shown as given; only the second line break becomes spaces.
		Assert.Equal(new[] { "a\nb          c", "五行轮回", "<label text=\"破损", "", "" }, Rows(list));
		Assert.Equal(new[] { true, false, false, false, false }, Arrows(list));

		// An empty row takes no click: the selection stays and no task is asked for.
		UICamera.Click(list.tasklabels[3].gameObject);
		Assert.Same(list.startLabel, ui._xmlDataParse.mLeftTaskLabel);
		Assert.False(DisplayMap.mIsDoingTask);

		// A filled row is chosen, its marker moves over it and its task is asked for.
		UICamera.Click(list.tasklabels[1].gameObject);
		Assert.Same(list.tasklabels[1], ui._xmlDataParse.mLeftTaskLabel);
		Assert.Equal(list.tasklabels[1].transform.localPosition.y + 33, list.mxuanzhong.transform.localPosition.y);
		Assert.True(DisplayMap.mIsDoingTask);
		Assert.True(TestUtil.StepUntil(() => Servers.Current.mRequests.Contains("IconTalk task,,107")));
		Assert.Equal(new[] { true, false, false, false, false }, Arrows(list));

		// Running the recommended task itself hides the arrows at the next refresh.
		UICamera.Click(list.tasklabels[0].gameObject);
		Tasks(ui, 500, "支线:寻找药材");
		Assert.Equal(new[] { false, false, false, false, false }, Arrows(list));

		// A refresh that empties the chosen row moves the selection back to the first row.
		ui._xmlDataParse.mLeftTaskLabel = list.tasklabels[3];
		Tasks(ui, 500, "");
		Assert.Same(list.startLabel, ui._xmlDataParse.mLeftTaskLabel);
	}

	[Fact]
	public void NoticesStackFiveHighQueueTheRestAndCloseUpward()
	{
		Servers.Start();
		UIMsgReceive ui = Build();
		NewFunctionPanel panel = ui.mShortcutBar.NewFunctionTip.mNoticePanel;
		List<GameObject> notices = SixNotices(panel);
		Assert.Equal(6, notices.Count);

		// Close() while a notice still slides is ignored.
		notices[2].GetComponent<NewFunctionNotice>().Close();
		EngineLoop.Run(1f, 0.02f);
		Assert.Equal(new[] { 728f, 616f, 504f, 392f, 280f, 0f }, notices.Select(n => n.transform.localPosition.y));
		ClickPanelItems first = notices[0].GetComponent<ClickPanelItems>();
		Assert.Equal("开启技能", first.label.text);
		Assert.Equal("Skill", first.icon.spriteName);
		Assert.Equal(94, first.icon.height);
		Assert.Equal("jineng_zi", first.iconText.spriteName);

		// Closing 公会 brings the waiting 元神 in at the bottom and lifts the ones below 公会.
		UICamera.Click(notices[2]);
		EngineLoop.Run(1f, 0.02f);
		Assert.True(notices[2] == null);
		Assert.Equal(new[] { 728f, 616f, 504f, 392f, 280f }, new[] { 0, 1, 3, 4, 5 }.Select(i => notices[i].transform.localPosition.y));

		// A notice of a function already listed is destroyed, not queued.
		panel.AddNotice(Notice("技能"));
		EngineLoop.Step(0.02f);
		Assert.Equal(5, panel.transform.childCount);
	}

	[Fact]
	public void AWaitingNoticeThatIsClosedLeavesTheQueue()
	{
		Servers.Start();
		UIMsgReceive ui = Build();
		NewFunctionPanel panel = ui.mShortcutBar.NewFunctionTip.mNoticePanel;
		List<GameObject> notices = SixNotices(panel);
		EngineLoop.Run(1f, 0.02f);

		// 元神 waits below the five; closing it and then 公会 brings nothing in, the ones above 公会 come down.
		UICamera.Click(notices[5]);
		EngineLoop.Step(0.02f);
		UICamera.Click(notices[2]);
		EngineLoop.Run(1f, 0.02f);
		Assert.Equal(4, panel.transform.childCount);
		Assert.Equal(new[] { 616f, 504f, 392f, 280f }, new[] { 0, 1, 3, 4 }.Select(i => notices[i].transform.localPosition.y));
	}

	[Fact]
	public void AnnouncedMountShowsItsAnimationAndLeavingTheGameClearsTheNotices()
	{
		Servers.Start();
		UIMsgReceive ui = Build();
		Dictionary<string, object> announce = new Dictionary<string, object> { { "flag", 2 }, { "Icon", "坐骑系统" }, { "msg", "" }, { "msgDetail", "" } };
		Post(ui, (int)InterSourceList.uitouimsgtype.NEWFUNCTION, announce);
		EngineLoop.Step(0.02f);
		NewFunctionTip tip = ui.mShortcutBar.NewFunctionTip;
		NewFunctionNotice notice = tip.mNoticePanel.GetComponentInChildren<NewFunctionNotice>();
		Assert.Equal("Mount", notice.clickPanelItems.icon.spriteName);

		// The mount's showcase waits on its animation, then shows it.
		NewFunctionTipsSpecial s = ui.mNewFunctionTipsSpecial;
		Assert.True(TestUtil.StepUntil(() => s.mTargetSprite.Collection != null));
		Assert.False(s.mLoading.gameObject.activeSelf);
		Assert.Equal("xuebao", s.mName.spriteName);

		tip.OutTip();
		EngineLoop.Step(0.02f);
		Assert.Empty(tip.buffer);
		Assert.True(notice == null);
	}

	[Fact]
	public void ShowcaseOfTheMedalAndASecondMessageClosesIt()
	{
		UIMsgReceive ui = Build();
		ui.uiToui(new Msgparam { msgType = (int)UIConfig.Messageall.msg_to_ui_SkillNewTips, param = "勋章" });
		NewFunctionTipsSpecial s = ui.mNewFunctionTipsSpecial;
		Assert.Same(ui.Windows.transform, s.transform.parent);
		Assert.Equal("xunzhang", s.mName.spriteName);
		Assert.Equal(55 + 86 + 39, s.mRightBorder.localPosition.x);
		Assert.Equal("yjxunzhang", s.mIcon.spriteName);
		Assert.True(s.mIcon.gameObject.activeSelf);
		Assert.Equal(150, s.mIcon.width);
		Assert.Equal(new Vector3(-125, 0, 0), s.mTitle.localPosition);
		Assert.Equal(new[] { "xunzhang1", "xunzhang2" }, new[] { s.mExpSprite_1.spriteName, s.mExpSprite_2.spriteName });
		Assert.Equal(new Vector3(2560, 1440, 1), s.mCollider.size);
		EngineLoop.Run(0.5f, 0.02f);
		Assert.Equal(1.1f, s.mTips.transform.localScale.x, 2);
		EngineLoop.Run(0.5f, 0.02f);
		Assert.Equal(1f, s.mTips.transform.localScale.x, 2);

		ui.uiToui(new Msgparam { msgType = (int)UIConfig.Messageall.msg_to_ui_SkillNewTips, param = "勋章" });
		EngineLoop.Step(0.02f);
		Assert.Null(ui.mNewFunctionTipsSpecial);
		Assert.True(s == null);
		Assert.Empty(ui.Windows.GetComponentsInChildren<NewFunctionTipsSpecial>());
	}
}
