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
	public const string Help = "click <path> | key <KeyCode> | pause | resume | wait <seconds> | show | quit";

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
				EngineLoop.Run(float.Parse(arg, CultureInfo.InvariantCulture), Program.FrameStep);
				break;
			case "show":
				Show(output);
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
