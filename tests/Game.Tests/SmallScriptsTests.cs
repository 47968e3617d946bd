/*
 * Tests small effect and UI scripts, each on a new GameObject advanced in fixed steps with
 * EngineLoop. It also tests TryAllUrls against a loopback HTTP server. OneShotHttp binds a free
 * local port and answers every request on a background thread until it is disposed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class SmallScriptsTests
{
	public SmallScriptsTests() { TestUtil.Fresh(); }

	[Fact]
	public void TweenArrowPingPongsToXAndBack()
	{
		GameObject arrow = new GameObject("Arrow");
		arrow.AddComponent<TweenArrow>().x = 20;
		// Each 0.5 seconds in 0.05-second steps covers half a cycle, so x reaches 20 and then
		// returns to 0, checked to one decimal place.
		EngineLoop.Run(0.5f, 0.05f);
		Assert.Equal(20f, arrow.transform.localPosition.x, 1);
		EngineLoop.Run(0.5f, 0.05f);
		Assert.Equal(0f, arrow.transform.localPosition.x, 1);
	}

	[Fact]
	public void TaskTipsLoopSnapsBackToTheOrigin()
	{
		GameObject tips = new GameObject("TaskTips");
		TaskTipsController c = tips.AddComponent<TaskTipsController>();
		c.mTarget = TestUtil.Child(tips, "Target");
		c.mOffsetY = 40f;
		c.mLoopMoveBack = true;
		// After 0.78 seconds the target is at 39 of its 40-unit offset, a speed of 50 units per
		// second. The next step snaps it back to 0, and 0.4 seconds more brings it to about 20.
		EngineLoop.Run(0.78f, 0.02f);
		Assert.Equal(39f, c.mTarget.transform.localPosition.y, 1);
		EngineLoop.Step(0.02f);
		Assert.Equal(0f, c.mTarget.transform.localPosition.y, 1);
		EngineLoop.Run(0.4f, 0.02f);
		Assert.InRange(c.mTarget.transform.localPosition.y, 19f, 20.1f);
	}

	[Fact]
	public void MountLevelUpPlaysEightFramesThenDestroysItself()
	{
		GameObject go = new GameObject("MountLevelUp");
		MountLevelUp effect = go.AddComponent<MountLevelUp>();
		effect.mAnimationType = MountLevelUp.Type.LevelUp;
		effect.mEffect = TestUtil.Child(go, "Effect").AddComponent<UISprite>();
		var frames = new List<string>();
		// The loop stops when the destroyed object compares equal to null. Only changes of sprite
		// name are recorded, so each frame is listed once.
		for (int i = 0; i < 20 && go != null; i++)
		{
			// A frame of pause (time scale 0) does not stop the effect.
			Time.timeScale = i == 3 ? 0f : 1f;
			EngineLoop.Step(0.1f);
			if (frames.LastOrDefault() != effect.mEffect.spriteName) frames.Add(effect.mEffect.spriteName);
		}
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8" }, frames);
		Assert.True(go == null);
	}

	[Fact]
	public void MountAttributeUpPulsesThreeTimesThenHides()
	{
		GameObject go = new GameObject("AttribluteUp");
		MountLevelUp effect = go.AddComponent<MountLevelUp>();
		effect.mAnimationType = MountLevelUp.Type.AttribluteUp;
		effect.mEffect = TestUtil.Child(go, "Effect").AddComponent<UISprite>();
		effect.mEffect.alpha = 0f;
		int peaks = 0;
		bool rising = true;
		float last = 0f;
		// A peak is counted each time the alpha turns from rising to falling.
		for (int i = 0; i < 400 && go.activeSelf; i++)
		{
			EngineLoop.Step(0.1f);
			float a = effect.mEffect.alpha;
			if (rising && a < last) { peaks++; rising = false; }
			else if (!rising && a > last) rising = true;
			last = a;
		}
		Assert.False(go.activeSelf);
		Assert.Equal(3, peaks);
		Assert.Equal(0f, effect.mEffect.alpha);
	}

	[Fact]
	public void SmelterTipsPlaysTheCodesClipAndKeepsTheOldOneForAnUnknownCode()
	{
		GameObject go = new GameObject("SmelterTipsSound");
		AudioSource source = go.AddComponent<AudioSource>();
		SmelterTipsSound sound = go.AddComponent<SmelterTipsSound>();
		// The clips are named so that each PlaySound code from 001 to 008 can be matched to its
		// own clip.
		var clips = Enumerable.Range(1, 8).Select(i => new AudioClip { name = "audio00" + i }).ToArray();
		sound.audio001 = clips[0]; sound.audio002 = clips[1]; sound.audio003 = clips[2]; sound.audio004 = clips[3];
		sound.audio005 = clips[4]; sound.audio006 = clips[5]; sound.audio007 = clips[6]; sound.audio008 = clips[7];
		EngineLoop.Step(0.02f);
		// After one step, the source's spatial blend is 0, which makes its sound two-dimensional.
		Assert.Equal(0f, source.spatialBlend);
		for (int i = 1; i <= 8; i++)
		{
			sound.PlaySound("00" + i);
			Assert.Same(clips[i - 1], source.clip);
			Assert.True(source.isPlaying);
		}
		sound.PlaySound("003");
		// An unknown code leaves the previous clip set and still playing.
		sound.PlaySound("999");
		Assert.Same(clips[2], source.clip);
		Assert.True(source.isPlaying);
		sound.StopPlay("");
		Assert.False(source.isPlaying);
		// A disabled source does not start playing.
		source.enabled = false;
		sound.PlaySound("001");
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void FontScriptSwapsOnlyLabelsNotOnTheFontAndSkipsNullEntries()
	{
		UIFont font = new UIFont { name = "A750-14" };
		Global.mFont14 = font;
		GameObject go = new GameObject("Labels");
		GameObject.Destroy(go);
		go = new GameObject("Labels");
		FontTest script = go.AddComponent<FontTest>();
		UILabel other = TestUtil.Child(go, "Other").AddComponent<UILabel>();
		UILabel same = TestUtil.Child(go, "Same").AddComponent<UILabel>();
		same.bitmapFont = font;
		// The null entry is skipped. The label already on the font keeps it, and the other label
		// is switched to it.
		script.mLabelList = new List<UILabel> { other, null, same };
		EngineLoop.Step(0.02f);
		Assert.Same(font, other.bitmapFont);
		Assert.Same(font, same.bitmapFont);
	}

	[Fact]
	public void UpGradeFontStylesOnlyTheLabelsItSwaps()
	{
		Global.UpGradeFont = new UIFont { name = "mUpGradeFont" };
		GameObject go = new GameObject("Labels");
		UpGradeFont script = go.AddComponent<UpGradeFont>();
		UILabel swapped = TestUtil.Child(go, "Swapped").AddComponent<UILabel>();
		UILabel kept = TestUtil.Child(go, "Kept").AddComponent<UILabel>();
		kept.bitmapFont = Global.UpGradeFont;
		kept.fontSize = 12;
		script.mLabelList = new List<UILabel> { swapped, kept };
		EngineLoop.Step(0.02f);
		// Only the label that was switched gets size 26 and one line; the label already on the
		// font keeps its size of 12.
		Assert.Equal(26, swapped.fontSize);
		Assert.Equal(1, swapped.maxLineCount);
		Assert.Equal(12, kept.fontSize);
	}

	[Fact]
	public void EveryDayScrollFixesTheBarSize()
	{
		GameObject go = new GameObject("Scroll");
		UIScrollBar bar = go.AddComponent<UIScrollBar>();
		bar.foregroundWidget = TestUtil.Child(go, "Fg").AddComponent<UISprite>();
		bar.foregroundWidget.transform.localScale = new Vector3(3, 3, 1);
		go.AddComponent<EveryDayScroll>();
		EngineLoop.Step(0.02f);
		// The bar size is set to 0.1667 and the foreground's scale is reset to one.
		Assert.Equal(0.1667f, bar.barSize);
		Assert.Equal(Vector3.one, bar.foregroundWidget.transform.localScale);
	}

	[Fact]
	public void TryAllUrlsCallsSuccessOnTheFirstUrlThatAnswers()
	{
		using (var server = new OneShotHttp("ok"))
		{
			GameObject go = new GameObject("Runner");
			MonoBehaviour runner = go.AddComponent<Notification>();
			// The port FreePort has just freed has no listener, so a request to this URL fails.
			string dead = "http://127.0.0.1:" + OneShotHttp.FreePort() + "/";
			WWW answered = null;
			List<WWW> failed = null;
			// The dead URL is tried first, and the success callback receives the answer from the
			// second URL.
			new TryAllUrls(runner, new[] { dead, server.Url }, null, w => answered = w, l => failed = l).Connect();
			Assert.True(TestUtil.StepUntil(() => answered != null || failed != null));
			Assert.Null(failed);
			Assert.Equal(server.Url, answered.url);
			Assert.Equal("ok", answered.text);

			string dead2 = "http://127.0.0.1:" + OneShotHttp.FreePort() + "/";
			answered = null;
			// When no URL answers, the failure callback receives the failed requests in the order
			// they were tried.
			new TryAllUrls(runner, new[] { dead, dead2 }, new WWWForm(), w => answered = w, l => failed = l).Connect();
			Assert.True(TestUtil.StepUntil(() => failed != null));
			Assert.Null(answered);
			Assert.Equal(new[] { dead, dead2 }, failed.Select(w => w.url));
		}
	}
}

/// <summary>A loopback HTTP server answering every request with one text.</summary>
public sealed class OneShotHttp : System.IDisposable
{
	readonly HttpListener mListener = new HttpListener();
	public readonly string Url;

	public OneShotHttp(string answer)
	{
		Url = "http://127.0.0.1:" + FreePort() + "/";
		mListener.Prefixes.Add(Url);
		mListener.Start();
		// Answers each request with the same text until the listener stops. Stop and Close make
		// GetContext throw, and those exceptions end the thread.
		new Thread(() =>
		{
			try
			{
				while (mListener.IsListening)
				{
					HttpListenerContext c = mListener.GetContext();
					byte[] b = Encoding.UTF8.GetBytes(answer);
					c.Response.OutputStream.Write(b, 0, b.Length);
					c.Response.Close();
				}
			}
			catch (HttpListenerException) { }
			catch (System.ObjectDisposedException) { }
		}) { IsBackground = true }.Start();
	}

	/// <summary>
	/// Binding to port 0 lets the OS choose a free port; the port is read and the listener is
	/// released.
	/// </summary>
	public static int FreePort()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public void Dispose() { mListener.Stop(); mListener.Close(); }
}
