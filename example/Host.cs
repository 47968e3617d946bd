using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player's side of the start: clicks, keys, pause and resume, and "show", the renderer's
/// stand-in, which prints the active objects and the text of the visible labels, or one object as
/// it is drawn. "call" and "server send" do what the game's other menus and the game server do.
/// </summary>
public static class Host
{
	public const string Help = "click <path> | key <KeyCode> | pause | resume | wait <seconds> | show [path] | ui <type> [direction [param]] | call <path>#<method> [arg|\"text\"] | battery <charge> | server stop|start|send <type> <param JSON> | kick <reason> | quit";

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
				if (arg.Length == 0) Show(output);
				else ShowObject(arg, output);
				break;
			case "call":
				// A call of the game's other menus on a scene object, as SendMessage makes it; an arg
				// between quotes goes as text even when it reads as a number.
				int hash = arg.IndexOf('#');
				GameObject receiver = hash > 0 ? GameObject.Find(arg.Substring(0, hash)) : null;
				if (receiver == null) { output.WriteLine("call <path>#<method> [arg] on an active object"); break; }
				string[] call = arg.Substring(hash + 1).Split(new[] { ' ' }, 2);
				if (call.Length == 1) receiver.SendMessage(call[0]);
				else if (call[1].Length > 1 && call[1].StartsWith("\"") && call[1].EndsWith("\"")) receiver.SendMessage(call[0], call[1].Trim('"'));
				else receiver.SendMessage(call[0], Number(call[1]));
				break;
			case "battery":
				// The device's charge, from 0 to 1.
				com.brivania.library.SupportClass.mBattery = float.Parse(arg, CultureInfo.InvariantCulture);
				break;
			case "server":
				// The game server going down (dropping every connection), coming back, or sending a
				// message (type in decimal or 0x hex, param in the client's wire form) to the player.
				try
				{
					string[] server = arg.Split(new[] { ' ' }, 3);
					if (arg == "stop") Servers.Current.StopGameSocket();
					else if (arg == "start") Servers.Current.StartGameSocket();
					else if (server[0] == "send" && server.Length > 1 && Number(server[1]) is int type)
						foreach (GameServer.GameSession session in Servers.Current.Sessions)
							session.Send(type, server.Length > 2 ? LitJson.JsonMapper.ToObject("[" + server[2] + "]")[0] : null);
					else output.WriteLine("server stop|start|send <type> <param JSON>");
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
				if (ui.Length > 2) request.param = Number(ui[2]);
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

	/// <summary>A whole number (decimal or 0x hex) or a decimal one as such, else the text itself.</summary>
	static object Number(string text)
	{
		if (int.TryParse(text, out int number)) return number;
		if (text.StartsWith("0x") && int.TryParse(text.Substring(2), NumberStyles.HexNumber, null, out number)) return number;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float real)) return real;
		return text;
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

	/// <summary>One object, active or not, as the renderer draws it and the components it draws or plays.</summary>
	static void ShowObject(string path, TextWriter output)
	{
		string[] parts = path.Split(new[] { '/' }, 2);
		GameObject root = EngineLoop.Roots.FirstOrDefault(r => r.name == parts[0]);
		Transform t = root == null ? null : parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
		if (t == null) { output.WriteLine("no object " + path); return; }
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} position {2} rotation {3:F1} scale {4}",
			t.name, t.gameObject.activeInHierarchy ? "active" : "inactive", t.localPosition, t.localEulerAngles.z, t.localScale));
		foreach (Component c in t.GetComponents<Component>())
		{
			string state = null;
			if (c is UISprite sprite) state = "sprite " + sprite.spriteName + " " + sprite.color;
			else if (c is UILabel label) state = "label \"" + label.text + "\" font " + (label.font == null ? "none" : label.font.name) + " " + label.color;
			else if (c is UITexture texture) state = "texture " + (texture.mainTexture == null ? "none" : texture.mainTexture.name);
			else if (c is UIScrollBar bar) state = string.Format(CultureInfo.InvariantCulture, "scroll bar value {0:F2} size {1:F2}", bar.value, bar.barSize);
			// A slider's size is its foreground's full size in pixels, filled to the value.
			else if (c is UISlider slider) state = string.Format(CultureInfo.InvariantCulture, "slider value {0:F2} size {1}", slider.value,
				slider.foregroundWidget == null ? "none" : slider.foregroundWidget.width + "x" + slider.foregroundWidget.height);
			else if (c is AudioSource audio) state = string.Format(CultureInfo.InvariantCulture, "audio clip {0} volume {1:F2} {2} {3}",
				audio.clip == null ? "none" : audio.clip.name, audio.volume, audio.enabled ? "enabled" : "disabled", audio.isPlaying ? "playing" : "stopped");
			else if (c is Camera camera) state = string.Format(CultureInfo.InvariantCulture, "camera size {0:F3}", camera.orthographicSize);
			if (state != null) output.WriteLine("  " + state);
		}
	}
}
