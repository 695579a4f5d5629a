// Test helper: starts the host's player with its own save folder and collects what it prints.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play
{
	public readonly string Saves;
	public readonly List<string> Output = new List<string>();

	public Play(string saves = null)
	{
		Saves = saves ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		// A restart in this process starts, as a new process would, with no routines and no machine states.
		const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Static;
		typeof(CoroutineManager).GetField("routines", hidden).SetValue(null, new List<CoroutineBase>());
		typeof(TFSM).GetField("instance", hidden).SetValue(null, null);
		Runner.Start(Saves, Output.Add);
	}

	/// <summary>Starts the player again on the same saves, as a restart would.</summary>
	public Play Restart() { return new Play(Saves); }

	public Play Do(params string[] commands)
	{
		foreach (string c in commands) Runner.Command(c);
		return this;
	}

	public string Scene { get { return Application.loadedLevelName; } }
	public GameObject Find(string name) { return Runner.Find(name); }
	public T Get<T>(string tag) where T : Component { return GameObject.FindGameObjectWithTag(tag).GetComponent<T>(); }
	public T Saved<T>() where T : Component { return Get<T>("Saved Game"); }
	public LevelInfo Level { get { return Get<LevelInfo>("GameController"); } }
	public string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
	public bool Printed(string text) { return Output.Any(line => line.Contains(text)); }
	public IEnumerable<string> Errors { get { return Engine.errors; } }
}
