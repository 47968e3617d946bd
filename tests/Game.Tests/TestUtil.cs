using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Frame driving shared by the tests: a fresh scene and clock, and waits on real I/O.</summary>
public static class TestUtil
{
	public static void Fresh()
	{
		EngineLoop.Reset();
		Application.isQuitting = false;
		Screen.width = 1280;
		Screen.height = 720;
		// Until a test starts the stand-in servers, the server settings point at a closed port here.
		config.server = "http://127.0.0.1:9/game_login2.php";
		config.serverIP = "127.0.0.1";
		config.serverPort = 9;
		config.serverRes = "http://127.0.0.1:9/res/";
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Application.persistentDataPath);
		// Animations fetched from an earlier test's server are let go.
		DisplayMap.mAnimLoader.DestroyTheEnd();
	}

	/// <summary>Runs frames of dt until the condition holds, waiting for real network or file I/O.</summary>
	public static bool StepUntil(Func<bool> condition, float dt = 0.02f, int timeoutMs = 10000)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!condition())
		{
			if (watch.ElapsedMilliseconds > timeoutMs) return false;
			EngineLoop.Step(dt);
			Thread.Sleep(1);
		}
		return true;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent.transform, false);
		return g;
	}
}
