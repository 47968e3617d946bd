using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player's side of the start: clicks, keys, pause and resume, and "show", the renderer's
/// stand-in, which prints the active objects and the text of the visible labels.
/// </summary>
public static class Host
{
	public const string Help = "click <path> | key <KeyCode> | pause | resume | wait <seconds> | show | ui <type> [direction [param]] | server stop|start | kick <reason> | quit";

	public static void Execute(string line, TextWriter output)
	{
		string[] parts = line.Trim().Split(new[] { ' ' }, 2);
		string arg = parts.Length > 1 ? parts[1].Trim() : "";
		switch (parts[0].ToLowerInvariant())
		{
			case "":
				break;
			case "click":
				GameObject target = GameObject.Find(arg);
				if (target == null) output.WriteLine("no active object " + arg);
				else UICamera.Click(target);
				break;
			case "key":
				if (Enum.TryParse(arg, true, out KeyCode key)) Input.Press(key);
				else output.WriteLine("unknown key " + arg);
				break;
			case "pause":
				EngineLoop.Pause(true);
				break;
			case "resume":
				EngineLoop.Pause(false);
				break;
			case "wait":
				// Frames in real time, as the start runs them, so the servers' replies arrive meanwhile.
				int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Program.FrameStep);
				for (int i = 0; i < frames; i++) Program.Frame();
				break;
			case "show":
				Show(output);
				break;
			case "server":
				// The game server going down (dropping every connection) or coming back.
				try
				{
					if (arg == "stop") Servers.Current.StopGameSocket();
					else if (arg == "start") Servers.Current.StartGameSocket();
					else output.WriteLine("server stop|start");
				}
				catch (System.Net.Sockets.SocketException e) { output.WriteLine(e.Message); }
				break;
			case "kick":
				Servers.Current.Kick(arg);
				break;
			case "ui":
				// A UI request as the game's menus (not among these scripts) send it, e.g. "ui 16896"
				// opens the siege panel; a number as param goes as a number.
				string[] ui = arg.Split(new[] { ' ' }, 3);
				InterSource.Msgparam request = new InterSource.Msgparam();
				if (!int.TryParse(ui[0], out request.msgType)) { output.WriteLine("ui <type> [direction [param]]"); break; }
				if (ui.Length > 1) int.TryParse(ui[1], out request.msgDirection);
				if (ui.Length > 2) request.param = int.TryParse(ui[2], out int number) ? (object)number : ui[2];
				Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(request);
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				output.WriteLine("commands: " + Help);
				break;
		}
	}

	public static void Show(TextWriter output)
	{
		foreach (GameObject root in EngineLoop.Roots.Where(r => r.activeSelf))
			Show(root.transform, 0, output);
	}

	static void Show(Transform t, int depth, TextWriter output)
	{
		string text = "";
		UILabel label = t.GetComponent<UILabel>();
		if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) text = " \"" + label.text + "\"";
		output.WriteLine(new string(' ', depth * 2) + t.name + text);
		foreach (Transform child in t)
			if (child.gameObject.activeSelf) Show(child, depth + 1, output);
	}
}
