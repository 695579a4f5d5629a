// The host's part: starts the player at the first scene, runs frames, and turns typed commands
// into the input that Unity and NGUI would deliver (OnClick, OnPress, checkbox and popup changes,
// tilt, joystick, fire, pinch and pan). After each command it reports what changed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Runner
{
	/// <summary>
	/// Fixed step; every wait is run as a whole number of such frames.
	/// </summary>
	public const float FrameTime = 1f / 30f;
	/// <summary>
	/// The sink for every report line, swapped in Start.
	/// </summary>
	static Action<string> print = Console.WriteLine;

	/// <summary>A fresh start of the player, with its saves in `saveDir`.</summary>
	public static void Start(string saveDir, Action<string> output = null)
	{
		// Engine and Runner write to the same sink, the console when none is given.
		Engine.Output = print = output ?? Console.WriteLine;
		Engine.Reset();
		// Set before prefabs and the first scene are built.
		Application.persistentDataPath = saveDir;
		Engine.SceneBuilder = Scenes.Build;
		Scenes.CreatePrefabs();
		Application.loadedLevelName = Scenes.First;
		Engine.Write("", "[scene] start " + Scenes.First);
		Engine.Build(() => Scenes.Build(Scenes.First));
		Frames(0.5f);
	}

	public static void Frames(float seconds)
	{
		// The small epsilon keeps float error from adding a frame: a quotient a hair above a whole
		// number, as dividing values like 0.1 by FrameTime can give, would otherwise round up one
		// more; zero or negative seconds still run one frame, and 0.5 runs 15.
		int n = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4));
		for (int i = 0; i < n; i++) Engine.Frame(FrameTime);
	}

	/// <summary>The active object of that name, as a tap would find it.</summary>
	public static GameObject Find(string name)
	{
		// Inactive objects are skipped; with duplicate names the first in SceneObjects order wins.
		return Engine.SceneObjects().FirstOrDefault(go => go.active && go.name == name);
	}

	static Dictionary<GameObject, string> Snapshot()
	{
		Dictionary<GameObject, string> state = new Dictionary<GameObject, string>();
		foreach (GameObject go in Engine.SceneObjects())
		{
			UILabel label = go.GetComponent<UILabel>();
			// Each object maps to its active state, plus its label text in quotes when it has a
			// UILabel.
			state[go] = (go.active ? "active" : "inactive") + (label != null ? " \"" + label.text + "\"" : "");
		}
		return state;
	}

	static void Report(Dictionary<GameObject, string> before, string sceneBefore)
	{
		Dictionary<GameObject, string> after = Snapshot();
		// After a scene change only this line and the ~ lines below print; + and - lines need the
		// scene unchanged.
		if (Application.loadedLevelName != sceneBefore) print("  scene: " + sceneBefore + " -> " + Application.loadedLevelName);
		// Objects are grouped by name, so three new objects named bullet print as "+ bullet x3".
		foreach (var group in after.Keys.Where(go => !before.ContainsKey(go)).GroupBy(go => go.name))
			if (Application.loadedLevelName == sceneBefore) print("  + " + group.Key + (group.Count() > 1 ? " x" + group.Count() : ""));
		foreach (var group in before.Keys.Where(go => !after.ContainsKey(go)).GroupBy(go => go.name))
			if (Application.loadedLevelName == sceneBefore) print("  - " + group.Key + (group.Count() > 1 ? " x" + group.Count() : ""));
		foreach (KeyValuePair<GameObject, string> pair in after)
		{
			string old;
			// Only objects in both snapshots appear here, and only when their state string
			// changed, such as active to inactive or new label text.
			if (before.TryGetValue(pair.Key, out old) && old != pair.Value) print("  ~ " + pair.Key.name + ": " + old + " -> " + pair.Value);
		}
	}

	/// <summary>Runs one typed command; false when it asks to quit.</summary>
	public static bool Command(string line)
	{
		// Runs of spaces collapse; a blank line returns true with no output.
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		// The words after the command, rejoined with single spaces, so "click  Main   Menu"
		// targets Main Menu.
		string rest = words.Length > 1 ? string.Join(" ", words.Skip(1)) : "";
		Dictionary<GameObject, string> before = Snapshot();
		string sceneBefore = Application.loadedLevelName;
		print("> " + line.Trim());
		switch (words[0])
		{
			// Returns before any frames run or any report.
			case "quit": return false;
			case "scene": print(Application.loadedLevelName); return true;
			case "show":
				// Prefers an active object of that name and falls back to an inactive one.
				GameObject shown = Engine.SceneObjects().FirstOrDefault(go => go.name == rest && go.active) ?? Engine.SceneObjects().FirstOrDefault(go => go.name == rest);
				if (shown == null) { print("  no object " + rest); return true; }
				UILabel text = shown.GetComponent<UILabel>() ?? shown.GetComponentInChildren<UILabel>();
				print("  " + rest + ": " + (shown.active ? "active" : "inactive") + (text != null ? " \"" + text.text + "\"" : "") + " at " + shown.transform.position + " scale " + shown.transform.localScale);
				return true;
			// A missing or non-numeric argument here and in the commands below throws rather than
			// printing.
			case "wait": Frames(Parse(words[1])); break;
			case "click": Deliver(rest, "OnClick", null); break;
			case "press": Deliver(rest, "OnPress", true); break;
			case "release": Deliver(rest, "OnPress", false); break;
			case "check":
				// All words but the first and last form the name; the last must be exactly true to
				// check, anything else unchecks.
				string name = string.Join(" ", words.Skip(1).Take(words.Length - 2));
				GameObject box = Find(name);
				if (box == null || box.GetComponent<UICheckbox>() == null) print("  no checkbox " + name);
				else box.GetComponent<UICheckbox>().isChecked = words.Last() == "true";
				Frames(0.1f);
				break;
			case "select":
				// The list name is one word; the selection is the rest of the line.
				GameObject list = Find(words[1]);
				if (list == null || list.GetComponent<UIPopupList>() == null) print("  no popup list " + words[1]);
				else list.GetComponent<UIPopupList>().selection = string.Join(" ", words.Skip(2));
				Frames(0.1f);
				break;
			case "tilt": Input.acceleration = new Vector3(Parse(words[1]), Parse(words[2]), Parse(words[3])); Frames(0.1f); break;
			case "stick":
				GameObject stick = Find("JoystickLeft");
				if (stick != null) stick.GetComponent<Joystick>().position = new Vector2(Parse(words[1]), Parse(words[2]));
				Frames(0.1f);
				break;
			case "fire":
				// Any word other than on releases: Fire1 leaves Input.buttons and the right
				// stick's tap count drops to 0.
				bool on = words[1] == "on";
				if (on) Input.buttons.Add("Fire1"); else Input.buttons.Remove("Fire1");
				GameObject fire = Find("JoystickRight");
				if (fire != null) fire.GetComponent<Joystick>().tapCount = on ? 1 : 0;
				Frames(0.1f);
				break;
			case "pinch": DetectTouchMovement.pendingPinch = Parse(words[1]); Frames(0.1f); break;
			case "pan": DetectTouchMovement.pendingPan = new Vector2(Parse(words[1]), Parse(words[2])); Frames(0.1f); break;
			// Unknown commands run no frames and print no report.
			default: print("  unknown command " + words[0]); return true;
		}
		Report(before, sceneBefore);
		return true;
	}

	/// <summary>
	/// Invariant culture, so 0.5 reads the same in every locale.
	/// </summary>
	static float Parse(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

	/// <summary>A tap reaches only an active object whose collider, if it has one, is enabled.</summary>
	static void Deliver(string name, string message, object arg)
	{
		GameObject target = Find(name);
		if (target == null) { print("  no active object " + name); return; }
		Collider col = target.GetComponent<Collider>();
		// A disabled collider blocks the tap; an object without a collider still gets it.
		if (col != null && !col.enabled) { print("  " + name + " does not take input now"); return; }
		// OnClick goes without an argument, OnPress with true or false.
		if (arg == null) target.SendMessage(message); else target.SendMessage(message, arg);
		Frames(0.1f);
	}

	public static int Main(string[] args)
	{
		// The save directory is the first argument, else a saves folder under the current
		// directory.
		string saves = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "saves");
		Start(saves);
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Command(line)) break;
		return 0;
	}
}
