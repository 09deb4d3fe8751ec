// The host's part: the engine's settings, the scenes it loads, and a player's typed commands.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Setup();
		Host.Start();
		Host.Run(Console.In, Console.Out);
	}
}

public static class Host
{
	/// <summary>Frames run after each command, so that its effects show.</summary>
	public const int AfterCommand = 3;

	/// <summary>Project settings the engine stand-in does not know: the game's layers; the scenes the engine loads.
	/// (Where files go and the screen size are the engine's settings: UNITY_PERSISTENT_DATA_PATH, SCREEN_WIDTH/HEIGHT.)</summary>
	public static void Setup()
	{
		EngineHost.Layers["RI"] = 8;
		EngineHost.Layers["MoveUnit"] = 9;
		EngineHost.BuildScene = Scenes.Build;
	}

	/// <summary>Loads the first scene and runs its first frames.</summary>
	public static void Start()
	{
		EngineHost.LoadLevel(Scenes.Intro);
		EngineHost.Step(10);
	}

	/// <summary>Reads commands until the input ends, "quit", or the game quits; with no command at all, prints the screen.</summary>
	public static void Run(TextReader input, TextWriter output)
	{
		bool any = false;
		string line;
		while (!EngineHost.QuitRequested && (line = input.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) { continue; }
			any = true;
			try
			{
				if (!Command(line, output)) { return; }
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
			{
				output.WriteLine("bad command: " + line);
			}
		}
		if (!any) { output.WriteLine(NGUIHost.Dump()); }
	}

	/// <summary>Runs one command; false when it is "quit".</summary>
	public static bool Command(string line, TextWriter output)
	{
		string[] a = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		string arg = a.Length > 1 ? a[1] : string.Empty;
		string rest = a.Length > 2 ? a[2] : string.Empty;
		switch (a[0])
		{
			case "quit": return false;
			case "frames": EngineHost.Step(int.Parse(arg)); return true;
			case "screen": output.WriteLine(NGUIHost.Dump()); return true;
			case "units": output.Write(StageScene.Units()); return true;
			case "objects":
				foreach (GameObject go in EngineHost.LiveObjects) { output.WriteLine(Path(go) + (go.activeSelf ? string.Empty : " (inactive)")); }
				return true;
			case "key": EngineHost.SetKey(Enum.Parse<KeyCode>(arg, true), true); break;
			case "keyup": EngineHost.SetKey(Enum.Parse<KeyCode>(arg, true), false); break;
			case "touch": EngineHost.Touch(new Vector2(float.Parse(arg, CultureInfo.InvariantCulture), float.Parse(rest, CultureInfo.InvariantCulture))); break;
			case "untouch": EngineHost.Untouch(); break;
			case "gui": EngineHost.ClickGUIButton(line.Substring(4)); break;
			case "type": EngineHost.TypeGUIText(line.Substring(5)); break;
			case "hittest": output.WriteLine(StageExtras.HitTest(arg, rest)); break;
			case "stats": output.WriteLine(StageExtras.Stats(arg)); return true;
			case "click": case "input": case "popup": case "slider": case "press": case "release":
				GameObject target = EngineHost.Find(arg);
				if (target == null) { output.WriteLine("no object " + arg); return true; }
				if (a[0] == "click") { NGUIHost.Click(target); }
				else if (a[0] == "input") { NGUIHost.Input(target, rest); }
				else if (a[0] == "popup") { NGUIHost.Popup(target, rest); }
				else if (a[0] == "press" || a[0] == "release") { NGUIHost.Press(target, a[0] == "press"); }
				else { NGUIHost.Slider(target, float.Parse(rest, CultureInfo.InvariantCulture)); }
				break;
			default: output.WriteLine("unknown command " + a[0]); return true;
		}
		EngineHost.Step(AfterCommand);
		return true;
	}

	public static string Path(GameObject go)
	{
		return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
	}
}
