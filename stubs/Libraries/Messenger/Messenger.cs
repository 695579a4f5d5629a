// Replacement for the "Advanced C# Messenger" event system: named events with none, one or two
// arguments, delivered at once to the listeners in the order they were added. A broadcast with no
// listener does nothing; removing a listener that is not there, or one of another signature,
// throws ListenerException. The table is cleared whenever a level is unloaded.
// Written from what the game's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);

public static class Messenger
{
	public static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	static Messenger() { Engine.SceneUnloaded += Cleanup; }

	public class ListenerException : Exception
	{
		public ListenerException(string msg) : base(msg) { }
	}

	public static void Cleanup() { eventTable.Clear(); }

	static void Adding(string eventType, Delegate listener)
	{
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d) && d != null && d.GetType() != listener.GetType())
			throw new ListenerException(string.Format("Listener for \"{0}\" has signature {1}, the table holds {2}", eventType, listener.GetType().Name, d.GetType().Name));
		eventTable[eventType] = Delegate.Combine(d, listener);
	}

	static void Removing(string eventType, Delegate listener)
	{
		Delegate d;
		if (!eventTable.TryGetValue(eventType, out d) || d == null)
			throw new ListenerException(string.Format("No listener for \"{0}\" to remove", eventType));
		if (d.GetType() != listener.GetType())
			throw new ListenerException(string.Format("Listener for \"{0}\" has signature {1}, the table holds {2}", eventType, listener.GetType().Name, d.GetType().Name));
		Delegate rest = Delegate.Remove(d, listener);
		if (rest == null) eventTable.Remove(eventType);
		else eventTable[eventType] = rest;
	}

	static T Listeners<T>(string eventType) where T : Delegate
	{
		Delegate d;
		if (!eventTable.TryGetValue(eventType, out d) || d == null) return null;
		if (!(d is T typed)) throw new ListenerException(string.Format("Broadcast of \"{0}\" does not match its listeners' signature {1}", eventType, d.GetType().Name));
		return typed;
	}

	public static void AddListener(string eventType, Callback handler) { Adding(eventType, handler); }
	public static void AddListener<T>(string eventType, Callback<T> handler) { Adding(eventType, handler); }
	public static void AddListener<T, U>(string eventType, Callback<T, U> handler) { Adding(eventType, handler); }
	public static void RemoveListener(string eventType, Callback handler) { Removing(eventType, handler); }
	public static void RemoveListener<T>(string eventType, Callback<T> handler) { Removing(eventType, handler); }
	public static void RemoveListener<T, U>(string eventType, Callback<T, U> handler) { Removing(eventType, handler); }

	public static void Broadcast(string eventType) { Listeners<Callback>(eventType)?.Invoke(); }
	public static void Broadcast<T>(string eventType, T arg1) { Listeners<Callback<T>>(eventType)?.Invoke(arg1); }
	public static void Broadcast<T, U>(string eventType, T arg1, U arg2) { Listeners<Callback<T, U>>(eventType)?.Invoke(arg1, arg2); }
}
