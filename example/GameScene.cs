using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the objects that the game's scene holds, with the inspector fields that the scripts
/// read, and adds the scripts to them: the engine's part of loading the scene.
/// </summary>
public static class GameScene
{
	public static GameObject Build()
	{
		EngineLoop.Reset();
		Screen.width = 1280;
		Screen.height = 720;

		GameObject uiRoot = new GameObject("UI Root");
		GameObject camera = Child(uiRoot, "Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<UICamera>();

		// Tween scripts of the task trace and tips.
		GameObject trace = Child(uiRoot, "TaskTrace");
		trace.AddComponent<TaskTraceController>().mIndicate = Child(trace, "Indicate");
		GameObject hand = Child(uiRoot, "TaskTipsHand");
		hand.AddComponent<TaskTipsHand>().mHandPoint = Child(hand, "HandPoint");
		GameObject tips = Child(uiRoot, "TaskTips");
		TaskTipsController tipsController = tips.AddComponent<TaskTipsController>();
		tipsController.mTarget = Child(tips, "Target");
		tipsController.mOffsetY = 30f;
		tipsController.mLoopMoveBack = true;
		GameObject arrow = Child(uiRoot, "Arrow");
		arrow.AddComponent<TweenArrow>().x = 20;

		// The forge tips voice, with its eight clips.
		GameObject smelter = Child(uiRoot, "SmelterTipsSound");
		smelter.AddComponent<AudioSource>();
		SmelterTipsSound sound = smelter.AddComponent<SmelterTipsSound>();
		sound.audio001 = Clip("audio001"); sound.audio002 = Clip("audio002");
		sound.audio003 = Clip("audio003"); sound.audio004 = Clip("audio004");
		sound.audio005 = Clip("audio005"); sound.audio006 = Clip("audio006");
		sound.audio007 = Clip("audio007"); sound.audio008 = Clip("audio008");

		// The daily sign-in scroll bar.
		GameObject scroll = Child(uiRoot, "EveryDayScroll");
		UIScrollBar bar = scroll.AddComponent<UIScrollBar>();
		bar.foregroundWidget = Child(scroll, "Foreground").AddComponent<UISprite>();
		scroll.AddComponent<EveryDayScroll>();

		// Labels that take the game's fonts.
		GameObject fonts = Child(uiRoot, "FontLabels");
		fonts.AddComponent<FontTest>().mLabelList = new List<UILabel> { Label(fonts, "Font14") };
		fonts.AddComponent<LiBaoMoneyFont>().mLabelList = new List<UILabel> { Label(fonts, "LiBaoMoney") };
		fonts.AddComponent<SCFont>().mLabelList = new List<UILabel> { Label(fonts, "ShouChong") };
		fonts.AddComponent<QiangHuaFont>().mLabelList = new List<UILabel> { Label(fonts, "QiangHua") };
		fonts.AddComponent<UpGradeFont>().mLabelList = new List<UILabel> { Label(fonts, "UpGrade") };

		uiRoot.AddComponent<Notification>();
		return uiRoot;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent.transform, false);
		return g;
	}

	static UILabel Label(GameObject parent, string name)
	{
		return Child(parent, name).AddComponent<UILabel>();
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}
