using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It builds the scene, runs frames at a fixed step in real
/// time and takes the player's input from standard input, one command a line (see Host).
/// </summary>
public static class Program
{
	public const float FrameStep = 1f / 30f;

	public static int Main(string[] args)
	{
		Servers.Start();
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
				Host.Execute(command, Console.Out);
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
