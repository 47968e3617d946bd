using System.Collections.Generic;
using System.Linq;
using GameServer;
using InterMsg.Client;
using UnityEngine;
using Xunit;

/// <summary>
/// The mail box (EmailController) opened with uiToui SHOWEMAILPANEL against the stand-in server,
/// whose mails are 11 (newest, read, "Welcome"), 12 (reward, unread, "Reward") and 13 (oldest,
/// unread, "Notice").
/// </summary>
public class EmailTests
{
	readonly UIMsgReceive mUI;
	/// <summary>
	/// The single server session captured in the constructor; tests edit its Mails to change what
	/// the server reports.
	/// </summary>
	readonly GameSession mSession;

	public EmailTests()
	{
		// Reset first, then start the server before the new client connects, so Sessions[0] below
		// belongs to this client.
		TestUtil.Fresh();
		StandIn server = Servers.Start();
		Global.mInterClient = new InterClient();
		GameScene.Build();
		mUI = GameScene.UI;
		Assert.True(Global.mInterClient.Connect());
		// Waits until exactly one session exists, which makes index 0 safe to take.
		Assert.True(TestUtil.StepUntil(() => server.Sessions.Count == 1));
		mSession = server.Sessions[0];
	}

	EmailController Open(int rows = 3)
	{
		InterSource.Msgparam msg = new InterSource.Msgparam();
		msg.msgType = UIMsgType.SHOWEMAILPANEL;
		mUI.uiToui(msg);
		Assert.True(TestUtil.StepUntil(() => mUI.emailPanel != null));
		EmailController ec = mUI.emailPanel.GetComponent<EmailController>();
		// A non-empty counter, the expected row count and a hidden JiaZai together mean the list
		// replies have been applied; with no mails the counter reads "[00ff00]0[-] / 0".
		Assert.True(TestUtil.StepUntil(() => ec.IndexCount.text != "" && Rows(ec).Count == rows && !mUI.JiaZai.activeSelf));
		return ec;
	}

	static List<EmailItem> Rows(EmailController ec)
	{
		// Rows come back in child order, which the tests compare against the order of the title
		// replies; children without an EmailItem are skipped.
		return ec.mEmailListTran.Cast<Transform>().Where(t => t.gameObject != null).Select(t => t.GetComponent<EmailItem>()).Where(i => i != null).ToList();
	}

	static EmailItem Row(EmailController ec, int index)
	{
		// Returns null when no row carries that index, which is how a removed row is detected.
		return Rows(ec).FirstOrDefault(r => r.mIndex == index);
	}

	static float Y(EmailController ec, int index)
	{
		return Row(ec, index).transform.localPosition.y;
	}

	List<string> Sent(string op)
	{
		// Matching the quoted op name keeps longer op names from matching; the copy is taken under
		// the list's lock and returned as a snapshot.
		lock (Global.mInterClient.mSent) return Global.mInterClient.mSent.Where(s => s.Contains("\"" + op + "\"")).ToList();
	}

	void Post(int type, object param)
	{
		InterSource.Msgparam msg = new InterSource.Msgparam();
		msg.msgType = type;
		msg.param = param;
		mUI.netToui(msg);
		// One 0.02 s step lets the handler run before the caller asserts.
		EngineLoop.Step(0.02f);
	}

	void Click(GameObject go, System.Func<bool> until)
	{
		UICamera.Click(go);
		Assert.True(TestUtil.StepUntil(until));
	}

	[Fact]
	public void ListAsksTitlesUnreadFirstAndLaysRowsInReplyOrder()
	{
		EmailController ec = Open();

		// Splitting on the brackets picks out the args, so {"op":"GetMailTitle","args":[12]}
		// yields "12"; the unread mails 12 and 13 are asked for before the read mail 11.
		Assert.Equal(new[] { "12", "13", "11" }, Sent("GetMailTitle").Select(s => s.Split('[', ']')[1]));
		Assert.Equal(new[] { 12, 13, 11 }, Rows(ec).Select(r => r.mIndex));
		// Rows are spaced 65 apart from -18: -18, -83, -148.
		Assert.Equal(new[] { -18f, -83f, -148f }, Rows(ec).Select(r => r.transform.localPosition.y));
		Assert.Equal("Notice", Row(ec, 13).mTitleLab.text);
		// The green number is the unread count over the total, here 2 of 3; the left-top badge at
		// 87 shows the same 2.
		Assert.Equal("[00ff00]2[-] / 3", ec.IndexCount.text);
		Assert.Equal("2", mUI.Rotary._LeftTopController.mEmailNumLab.text);
	}

	[Fact]
	public void AnEmptyListSendsNothingAndHidesTheLoadingMark()
	{
		// An empty server list must produce no title requests and still clear the loading mark.
		mSession.Mails.Clear();
		EmailController ec = Open(0);

		Assert.Empty(Sent("GetMailTitle"));
		Assert.False(mUI.JiaZai.activeSelf);
		Assert.Equal("[00ff00]0[-] / 0", ec.IndexCount.text);
	}

	[Fact]
	public void ReadShowsTheMailAndAGoneMailLosesItsRow()
	{
		EmailController ec = Open();

		UICamera.Click(Row(ec, 13).gameObject);
		// The counter drops to 1 as soon as the click lands, before the content reply; the body
		// text is awaited separately at 109.
		Assert.Equal("[00ff00]1[-] / 3", ec.IndexCount.text);
		Assert.Equal("Notice", ec.mEmailContentTitleLab.text);
		Assert.True(TestUtil.StepUntil(() => ec.mEmailContentLab.text == "Hello"));
		Assert.Equal("2023 / 11 / 15", ec.mEmailContentTimeLab.text);
		Assert.Equal(1, Row(ec, 13).mState);
		// Mail 13 carries no reward, so no claim button shows.
		Assert.False(ec.mLingquButton.activeSelf);

		// Removing mail 11 on the server only leaves the client still listing it; the click then
		// gets the not-found alert, the row is dropped and the total goes to 2 while the unread
		// count stays 1, since 11 was read.
		mSession.Mails.RemoveAll(m => (int)m["index"] == 11);
		Click(Row(ec, 11).gameObject, () => Row(ec, 11) == null);
		Assert.Equal("该邮件不存在，打开失败！", Global.mAlertText);
		Assert.False(ec.mEmailContentPanel.activeSelf);
		Assert.Equal("[00ff00]1[-] / 2", ec.IndexCount.text);

		// The remaining rows still open after a row has been removed.
		Click(Row(ec, 12).gameObject, () => ec.mEmailContentLab.text == "Your reward.");
	}

	[Fact]
	public void AnUnreadMailBehindTwoReadOnesIsListedFirst()
	{
		// With 12 marked read on the server, 13 is the only unread mail and leads the list ahead
		// of the read ones.
		mSession.Mails.Find(m => (int)m["index"] == 12)["istate"] = 1;
		EmailController ec = Open();

		Assert.Equal(new[] { 13, 11, 12 }, Rows(ec).Select(r => r.mIndex));
		Assert.Equal("[00ff00]1[-] / 3", ec.IndexCount.text);
	}

	[Fact]
	public void AttachmentsAreLaidOutAndClaimedOnce()
	{
		// Seeding the description of item 5001 locally means only 5002 has to be asked for at 147.
		Global.mInterClient.mItemDesp2[5001] = new ItemDesp { mIconID = 7, mName = "Potion" };
		EmailController ec = Open();

		Click(Row(ec, 12).gameObject, () => ec.mRewardTran.childCount == 2);
		Assert.True(ec.mLingquButton.activeSelf);
		RewardItem first = ec.mRewardTran.GetChild(0).GetComponent<RewardItem>();
		RewardItem second = ec.mRewardTran.GetChild(1).GetComponent<RewardItem>();
		// The first reward sits at the origin with z -1 and the second is placed 105 to the right;
		// the icon URL is built from mIconID 7.
		Assert.Equal(new Vector3(0, 0, -1), first.transform.localPosition);
		Assert.Equal("3", first.mNumLab.text);
		Assert.Equal("data/i/7.png", first.mUrl);
		Assert.Equal(105f, second.transform.localPosition.x);
		Assert.Contains("{\"op\":\"GetItemDesp\",\"args\":[5002,\"\"]}", Sent("GetItemDesp"));
		// The description comes back and the retry fills the second item in.
		Assert.True(TestUtil.StepUntil(() => second.mName == "Scroll"));

		// A refused claim changes nothing.
		Post((int)InterSource.InterSourceList.uitouimsgtype.EMAIL_SUC, new Dictionary<string, int> { { "index", 12 }, { "openstate", 0 }, { "mailnewstate", 2 } });
		Assert.True(ec.mLingquButton.activeSelf);
		Assert.Equal(1, Row(ec, 12).mState);

		// Claiming sends exactly one GetMailItem for 12, swaps to the already-claimed button and
		// moves the row to state 2.
		Click(ec.mLingquButton, () => ec.mYiLingquButton.gameObject.activeSelf);
		Assert.Single(Sent("GetMailItem"), "{\"op\":\"GetMailItem\",\"args\":[12]}");
		Assert.False(ec.mLingquButton.activeSelf);
		Assert.Equal(2, Row(ec, 12).mState);
	}

	[Fact]
	public void NewMailGoesOnTopAndCountsUnread()
	{
		EmailController ec = Open();

		// The pushed mail 14 is unread, which raises the counts to 3 of 4 at 171 and the badge to
		// 3.
		Post((int)InterSource.InterSourceList.uitouimsgtype.EMAIL_ADD, new Dictionary<string, object> { { "index", 14 }, { "content_type", 0 }, { "strTitle", "New" } });

		// The new row takes the top slot at -18 and the old rows each move down 65, to -83, -148
		// and -213, while the new row stays last in child order.
		Assert.Equal(new[] { -83f, -148f, -213f, -18f }, Rows(ec).Select(r => r.transform.localPosition.y));
		Assert.Equal("New", Row(ec, 14).mTitleLab.text);
		Assert.Equal("[00ff00]3[-] / 4", ec.IndexCount.text);
		Assert.Equal("3", mUI.Rotary._LeftTopController.mEmailNumLab.text);
	}

	[Fact]
	public void DeleteDropsTheRowAndPullsTheLaterOnesUp()
	{
		EmailController ec = Open();
		int delete = (int)InterSource.InterSourceList.uitouimsgtype.EMAIL_DELETE;

		// Deleting an unknown index (99) leaves the positions and counters unchanged.
		Post(delete, new Dictionary<string, object> { { "index", new List<int> { 99 } } });
		Assert.Equal(new[] { -18f, -83f, -148f }, Rows(ec).Select(r => r.transform.localPosition.y));
		Assert.Equal("[00ff00]2[-] / 3", ec.IndexCount.text);

		// Deleting 13, the second row, pulls 11 up from -148 to -83; 13 was unread, so the unread
		// count falls to 1.
		Post(delete, new Dictionary<string, object> { { "index", new List<int> { 13 } } });
		Assert.Equal(new[] { 12, 11 }, Rows(ec).Select(r => r.mIndex));
		Assert.Equal(-83f, Y(ec, 11));
		Assert.Equal("[00ff00]1[-] / 2", ec.IndexCount.text);
		Assert.Equal("1", mUI.Rotary._LeftTopController.mEmailNumLab.text);
	}
}
