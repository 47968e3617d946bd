/*
 * Drives UIMsgReceive through its uiToui and netToui entry points, then checks the result by
 * walking the live scene for window clones and reading the asset loader's pending jobs by
 * reflection. Each test starts from the constructor's reset scene with panel state 0 and running
 * servers. A test sends messages, then steps frames, either a fixed count or until a condition
 * holds, because a window is built only once its bundle arrives on a later frame. Assertions check
 * parent, position, component fields and UIPanelState in the frame each effect is expected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using InterSource;
using UnityEngine;
using Xunit;

/// <summary>
/// Windows that UIMsgReceive opens and closes: a request sets the frame and queues the window's
/// bundle, the loader builds it on a later frame from the resource service, and the close
/// messages, the close button and the NPC talk windows act on it.
/// </summary>
public class WindowTests
{
	/// <summary>
	/// Read only after the first frame has run, from the scene GameScene.Build made.
	/// </summary>
	readonly UIMsgReceive mUI;

	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own reset scene, temporary
	/// data folder and servers.
	/// </summary>
	public WindowTests()
	{
		TestUtil.Fresh();
		// UIPanelState is static, so without this reset it would carry over from the previous
		// test.
		UIMsgReceive.UIPanelState = 0;
		Servers.Start();
		GameScene.Build();
		EngineLoop.Step(0.02f);
		mUI = GameScene.UI;
	}

	/// <summary>
	/// dir fills msgDirection, which the close-button test uses to tell a window where it was
	/// opened from.
	/// </summary>
	void Ui(int type, object param = null, int dir = 0)
	{
		mUI.uiToui(new Msgparam { msgType = type, param = param, msgDirection = dir });
	}

	/// <summary>
	/// The NPC talk message carries its fields in a dictionary keyed by these strings and arrives
	/// on the network-side entry.
	/// </summary>
	void NpcTalk(int window, int talk, string msg, uint srcid)
	{
		var param = new Dictionary<object, object> { { "windowid", window }, { "talkid", talk }, { "msg", msg }, { "srcid", srcid } };
		mUI.netToui(new Msgparam { msgType = (int)InterSourceList.uitouimsgtype.INIT_NPC_TALK_BEGIN, param = param });
	}

	/// <summary>The live clones of a window's prefab.</summary>
	static List<GameObject> Clones(string name)
	{
		var found = new List<GameObject>();
		// Instantiated copies carry the "(Clone)" suffix, so a match means a built window and not
		// the prefab's own name.
		foreach (GameObject root in EngineLoop.Roots) Collect(root.transform, name + "(Clone)", found);
		return found;
	}

	static void Collect(Transform t, string name, List<GameObject> found)
	{
		// The search continues below a match, so nested clones with the same name are each
		// collected.
		if (t.name == name) found.Add(t.gameObject);
		foreach (Transform child in t) Collect(child, name, found);
	}

	static GameObject Opened(string name)
	{
		// Waits up to StepUntil's default timeout, then requires exactly one clone, which fails if
		// the window was built twice.
		Assert.True(TestUtil.StepUntil(() => Clones(name).Count > 0), name + " did not open");
		return Assert.Single(Clones(name));
	}

	/// <summary>The jobs the asset loader has not finished yet.</summary>
	static List<AssetInfo> Jobs()
	{
		AfAssetLoader loader = GameObject.Find("AF_Recieve").GetComponent<AfAssetLoader>();
		// mJobs is private and is read by reflection. Each entry's mInfo field holds the AssetInfo
		// it was queued with, so renaming either field breaks every test that calls Jobs.
		IList jobs = (IList)typeof(AfAssetLoader).GetField("mJobs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loader);
		return jobs.Cast<object>().Select(j => (AssetInfo)j.GetType().GetField("mInfo").GetValue(j)).ToList();
	}

	[Fact]
	public void TheTeamWindowOpensOnceInTheFrameAndClosesBackToTheGameScreen()
	{
		// Distinct objects let Assert.Same prove the window received these exact references.
		object info = new object(), sta = new object();
		Global.mInterClient.mTeamInfo = info;
		Global.mInterClient.mTeamSta = sta;

		// The request takes effect before any frame: the state, the loading indicator and the
		// single queued job are checked at once.
		Ui(256);
		Assert.Equal(3, UIMsgReceive.UIPanelState);
		Assert.True(mUI.JiaZai.activeSelf);
		AssetInfo job = Assert.Single(Jobs());
		Assert.Equal(Global.ASSERT_PATH + "TeamPanel.assetbundle", job.url);
		Assert.Equal(TaskType.PANEL, job.tasktype);

		GameObject team = Opened("TeamPanel");
		Assert.Same(mUI.BGController.transform, team.transform.parent);
		Assert.Equal(Vector3.zero, team.transform.localPosition);
		Assert.Equal(Vector3.one, team.transform.localScale);
		Assert.False(mUI.JiaZai.activeSelf);
		Assert.Same(info, team.GetComponent<Team>().mTeamInfo);
		Assert.Same(sta, team.GetComponent<Team>().mTeamSta);

		// A repeat request while the window is up queues nothing and leaves the one clone and the
		// state as they were.
		Ui(256);
		Assert.Empty(Jobs());
		EngineLoop.Frames(5);
		Assert.Same(team, Assert.Single(Clones("TeamPanel")));
		Assert.Equal(3, UIMsgReceive.UIPanelState);

		// A non-zero y is set so the close can be seen to reset y to 0 while keeping z.
		mUI.Windows_BG.localPosition = new Vector3(0, 40, -50);
		Ui(257);
		// The window is destroyed on the next frame; team then equals null through Unity's
		// overloaded == for destroyed objects.
		EngineLoop.Step(0.02f);
		Assert.True(team == null);
		Assert.Equal(0, UIMsgReceive.UIPanelState);
		Assert.False(mUI._BGController.mFrameBG.gameObject.activeSelf);
		Assert.Equal(new Vector3(0, 0, -50), mUI.Windows_BG.localPosition);

		// Closed in the frame it was asked for: the load that comes in later builds nothing.
		Ui(256);
		// Closed before any frame runs. StepUntil waits for the job to finish, then three more
		// frames show that nothing was built.
		Ui(257);
		Assert.True(TestUtil.StepUntil(() => Jobs().Count == 0));
		EngineLoop.Frames(3);
		Assert.Empty(Clones("TeamPanel"));
		Assert.Equal(0, UIMsgReceive.UIPanelState);
	}

	[Fact]
	public void TheRankingReplyReachesTheOpenRankingWindow()
	{
		Ui(2048);
		GameObject ranking = Opened("RankingPanel");
		var list = new Dictionary<string, object> { { "type", 100 }, { "page", 0 } };
		// The reply is sent only after the window exists; one frame later the window holds the
		// same dictionary.
		mUI.netToui(new Msgparam { msgType = (int)InterSourceList.uitouimsgtype.OPEN_RANKING_PANEL, param = list });
		EngineLoop.Step(0.02f);
		Assert.Same(list, ranking.GetComponent<Ranking>().mData);
	}

	[Fact]
	public void TalkWindowThreeOpensTheToastAndFeedsItUntilItIsClosed()
	{
		NpcTalk(3, 1, "A", 7u);
		GameObject toast = Opened("ToastPanel");
		Assert.Same(mUI.BGController.transform, toast.transform.parent);
		Assert.Equal(new Vector3(0, -16.5f, 0), toast.transform.localPosition);
		Assert.Equal(11, toast.GetComponent<UIPanel>().depth);
		Toast component = toast.GetComponent<Toast>();
		Assert.Equal("A", component.mMsg);
		Assert.Equal(7u, component.mSrcID);
		Assert.Equal("A", component.mMsgLabel.text);

		// A second talk for window 3 updates the open toast in place instead of building another.
		NpcTalk(3, 1, "B", 7u);
		EngineLoop.Frames(3);
		Assert.Same(toast, Assert.Single(Clones("ToastPanel")));
		Assert.Equal("B", component.mMsg);

		// The liveness window is closed, so its talk is dropped.
		int state = UIMsgReceive.UIPanelState;
		NpcTalk(17, 1, "L", 7u);
		EngineLoop.Frames(3);
		Assert.Equal(state, UIMsgReceive.UIPanelState);
		Assert.Empty(Clones("LivenessPanel"));
		Assert.Equal("B", component.mMsg);

		// After this close message and one frame, the toast is gone and the state is back to 0.
		Ui(4097);
		EngineLoop.Step(0.02f);
		Assert.True(toast == null);
		Assert.Equal(0, UIMsgReceive.UIPanelState);
	}

	[Fact]
	public void TaskTipsStackTwoHighAndTheOldestMakesWayForAThird()
	{
		// Positions are relative to DownAnchor: the newest tip sits 186 above it and the older one
		// 73 higher. With an anchor y of -300, low is -114 and high is -41.
		Vector3 low = new Vector3(0, mUI.DownAnchor.transform.localPosition.y + 186, 0);
		Vector3 high = low + new Vector3(0, 73, 0);

		Ui(4872, "t1");
		GameObject first = Opened("TaskTipsPanel");
		Assert.Same(mUI.mPopupParent.transform, first.transform.parent);
		Assert.Equal(low, first.transform.localPosition);
		Assert.Equal("t1", first.GetComponent<TaskTips>().mTipLabel.text);

		Ui(4872, "t2");
		Assert.True(TestUtil.StepUntil(() => Clones("TaskTipsPanel").Count == 2));
		// One second of frames lets the older tip finish moving up before positions are compared.
		EngineLoop.Run(1f);
		GameObject second = Clones("TaskTipsPanel").Single(g => g != first);
		Assert.Equal(high, first.transform.localPosition);
		Assert.Equal(low, second.transform.localPosition);

		Ui(4872, "t3");
		// A third tip removes the oldest, so two remain: second moves up and the new one takes the
		// low slot.
		Assert.True(TestUtil.StepUntil(() => first == null));
		EngineLoop.Run(1f);
		List<GameObject> tips = Clones("TaskTipsPanel");
		Assert.Equal(2, tips.Count);
		Assert.Equal(high, second.transform.localPosition);
		Assert.Equal("t3", tips.Single(g => g != second).GetComponent<TaskTips>().mTip);
		Assert.Equal(low, tips.Single(g => g != second).transform.localPosition);
	}

	[Fact]
	public void WhileTheSmelterTipsShowOnlyTheListedWindowsLoad()
	{
		Ui(13056);
		GameObject tips = Opened("SmelterTips");
		// The tips are placed under Windows rather than under the frame.
		Assert.Same(mUI.Windows.transform, tips.transform.parent);

		// A tip asked for meanwhile is dropped and the state falls back to 0, so the mall's own
		// PanelOut leaves the smelter tips in place and its request is dropped too.
		Ui(4872, "t");
		Assert.Equal(0, UIMsgReceive.UIPanelState);
		Ui(2816);
		// Neither the tip nor the mall request leaves a job in the loader.
		Assert.Empty(Jobs());

		// Revival is allowed through, loads under Windows as well, and the tips stay alive beside
		// it.
		Ui(6656);
		Assert.EndsWith("RevivalPanel.assetbundle", Assert.Single(Jobs()).url);
		GameObject revival = Opened("RevivalPanel");
		Assert.Same(mUI.Windows.transform, revival.transform.parent);
		Assert.False(tips == null);
		Assert.Empty(Clones("MallPanel"));
		Assert.Empty(Clones("TaskTipsPanel"));
	}

	[Fact]
	public void TheSettingsSubWindowsOpenInsideTheSettingsWindow()
	{
		Ui(2560);
		GameObject settings = Opened("SettingPanel");
		Assert.True(settings.GetComponent<SettingPanelController>().mUIPage.activeSelf);

		// Each pair is an open and a close message for one sub-window, and the expected name is
		// picked from the open message.
		foreach (int[] open in new[] { new[] { 2563, 2564 }, new[] { 2565, 2566 }, new[] { 2567, 2568 } })
		{
			string name = open[0] == 2563 ? "UISettingPanel" : open[0] == 2565 ? "EffectSettingPanel" : "MusicSettingPanel";
			Ui(open[0]);
			GameObject sub = Opened(name);
			Assert.Same(settings.transform, sub.transform.parent);
			// While any sub-window is open the state is SET. Closing it leaves the settings window
			// alive.
			Assert.Equal(UIMsgReceive.SET, UIMsgReceive.UIPanelState);
			Ui(open[1]);
			EngineLoop.Step(0.02f);
			Assert.True(sub == null);
			Assert.False(settings == null);
		}

		Ui(2565);
		GameObject effect = Opened("EffectSettingPanel");
		// 2561 closes the settings window and the open sub-window in the same frame.
		Ui(2561);
		EngineLoop.Step(0.02f);
		Assert.True(settings == null && effect == null);
		Assert.Equal(0, UIMsgReceive.UIPanelState);
	}

	[Fact]
	public void TheCloseButtonSendsTheOpenWindowsQuitMessageWithItsParam()
	{
		// KFYL names its quit message; opened from outside the gift menu (origin 9) it closes.
		Ui(4104, null, 9);
		GameObject kfyl = Opened("KFYL");
		// Opening KFYL points the close button at its quit message. The click goes through Host
		// the way a tap would, and the target then reverts to QUITOTHERPANEL.
		Assert.Equal(GamePanelOut.PanelName.QUITKFYLPANEL, mUI._GamePanelOut.OutTarget);
		var shown = new StringWriter();
		// The show listing proves Host can see the clone before the click is sent.
		Host.Execute("show", shown);
		Assert.Contains("KFYL(Clone)", shown.ToString());
		Host.Execute("click UI Root/GamePanelOut", shown);
		EngineLoop.Step(0.02f);
		Assert.True(kfyl == null);
		Assert.Equal(GamePanelOut.PanelName.QUITOTHERPANEL, mUI._GamePanelOut.OutTarget);

		// Another player's window opened from the siege panel goes back to it when closed.
		Ui(3843, "Bob", 2);
		GameObject other = Opened("OtherPlayerProperty");
		Assert.Equal("Bob", other.GetComponent<OtherPlayerProperty>().Label_Name.text);
		// Origin 2 sets this quit param. The click changes the state to IMPERIALHEGEMONY at once,
		// but the window is destroyed only on the next frame.
		Assert.Equal("_OpenIHAfterClose", mUI._GamePanelOut.quitMsgParam);
		Host.Execute("click UI Root/GamePanelOut", shown);
		Assert.Equal(UIMsgReceive.IMPERIALHEGEMONY, UIMsgReceive.UIPanelState);
		EngineLoop.Step(0.02f);
		Assert.True(other == null);
	}

	[Fact]
	public void TheLoaderHandsEachJobItsOwnParamInOrderAndSkipsFailures()
	{
		// Jobs are queued directly: a missing bundle, a callback that throws, three TeamPanel jobs
		// with params, and a MAP job that ClearJob removes before any frame runs.
		AfAssetLoader loader = GameObject.Find("AF_Recieve").GetComponent<AfAssetLoader>();
		string team = Global.ASSERT_PATH + "TeamPanel.assetbundle";
		var calls = new List<string>();
		AssetInfo.loadAssetBundleComplete record = (prefab, param) => calls.Add(prefab.name + param);
		loader.AddAssetJobs(new AssetInfo(Global.ASSERT_PATH + "NoSuchPanel.assetbundle", record, "0") { tasktype = TaskType.PANEL });
		loader.AddAssetJobs(new AssetInfo(team, (prefab, param) => { calls.Add("throws"); throw new InvalidOperationException(); }, null) { tasktype = TaskType.PANEL });
		loader.AddAssetJobs(new AssetInfo(team, record, "1") { tasktype = TaskType.PANEL });
		loader.AddAssetJobs(new AssetInfo(team, record, "map") { tasktype = TaskType.MAP });
		loader.AddAssetJobs(new AssetInfo(team, record, "2") { tasktype = TaskType.PANEL });
		loader.ClearJob(TaskType.MAP);

		Assert.True(TestUtil.StepUntil(() => Jobs().Count == 0));
		EngineLoop.Frames(3);
		// The expected list shows that jobs run in queue order, the missing bundle's callback
		// never fires, the exception does not stop later jobs, each callback gets its own param,
		// and the cleared MAP job never runs.
		Assert.Equal(new[] { "throws", "TeamPanel1", "TeamPanel2" }, calls);
		// The bundle's prefab stays out of the live scene.
		Assert.Null(GameObject.Find("TeamPanel"));
	}
}
