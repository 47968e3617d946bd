using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It builds the scene, runs frames at a fixed step in real
/// time and takes the player's input from standard input, one command a line (see Host). Its
/// arguments are login service addresses (host:port), tried before the stand-in's own.
/// </summary>
public static class Program
{
	public const float FrameStep = 1f / 30f;

	public static int Main(string[] args)
	{
		Servers.Start(args);
		GameScene.Build();
		var input = new BlockingCollection<string>();
		var reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) input.Add(line);
			input.CompleteAdding();
		}) { IsBackground = true };
		reader.Start();

		Console.WriteLine("commands: " + Host.Help);
		while (!Application.isQuitting)
		{
			Frame();
			while (input.TryTake(out string command))
			{
				// A command's call into the game fails as a script does: logged, and the game goes on.
				try { Host.Execute(command, Console.Out); }
				catch (Exception e) { Debug.LogException(e); }
			}
			if (input.IsCompleted) Host.Execute("quit", Console.Out);
		}
		return 0;
	}

	/// <summary>Runs one frame and waits out its time, so the game runs in real time.</summary>
	public static void Frame()
	{
		EngineLoop.Step(FrameStep);
		Thread.Sleep((int)(FrameStep * 1000));
	}
}
