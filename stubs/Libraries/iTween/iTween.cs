// Replacement for the iTween animation library: each call adds a tween component to the object;
// after its delay it moves the value over game time with the easing, sends `onupdate` with each
// value and, at the end, `oncomplete` (with `oncompleteparams`) to the object or to
// `oncompletetarget`. A tween that starts replaces a running one of the same kind on the object.
// Written from what the game's scripts call.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only nine ease types are defined here, while iTween has many more, so an easetype name
	/// outside these makes Enum.Parse in Launch throw.
	/// </summary>
	public enum EaseType { linear, easeInQuad, easeInOutQuad, easeInSine, easeOutSine, easeInExpo, easeOutExpo, easeInOutExpo, easeInOutBack }

	public bool isRunning;
	string kind;
	Hashtable args;
	float delayLeft, duration, percent;
	bool began, stopped;
	EaseType ease = EaseType.easeOutExpo;
	Vector3 fromVector, toVector, applied;
	float fromValue, toValue;
	Quaternion restRotation;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable table = new Hashtable();
		// An odd number of arguments silently drops the last key here, where iTween logs an error
		// and returns null.
		for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i].ToString().ToLowerInvariant()] = pairs[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move/to", args); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, "move/from", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate/to", args); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotate/by", args); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "scale/from", args); }
	public static void ScaleBy(GameObject target, Vector3 amount, float time) { Launch(target, "scale/by", Hash("amount", amount, "time", time)); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value/to", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "color/fade", args); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, "shake/rotation", args); }

	public static void Stop(GameObject target)
	{
		if (!target) return;
		foreach (iTween tween in target.GetComponentsOnObject<iTween>()) tween.Kill();
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		Hashtable lower = new Hashtable();
		foreach (DictionaryEntry e in args) lower[e.Key.ToString().ToLowerInvariant()] = e.Value;
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = lower;
		tween.delayLeft = tween.Float("delay", 0f);
		object easeArg = lower["easetype"];
		if (easeArg is EaseType et) tween.ease = et;
		else if (easeArg != null) tween.ease = (EaseType)Enum.Parse(typeof(EaseType), easeArg.ToString());
	}

	void Kill()
	{
		stopped = true;
		isRunning = false;
		Engine.DestroyNow(this);
	}

	float Float(string key, float fallback) { object v = args[key]; return v == null ? fallback : Convert.ToSingle(v); }
	bool Has(string key) { return args.ContainsKey(key); }

	Vector3 Axes(Vector3 start)
	{
		if (args["position"] is Vector3 p) return p;
		return new Vector3(Float("x", start.x), Float("y", start.y), Float("z", start.z));
	}

	/// <summary>A tween with no delay begins at Start, before any Update of its frame.</summary>
	void Start()
	{
		if (delayLeft <= 0f && !stopped) Begin();
	}

	void Update()
	{
		if (stopped) return;
		// With timeScale at 0 the engine's deltaTime is 0, so an ignoretimescale tween stands
		// still here, whereas iTween advances it on real time.
		float dt = args["ignoretimescale"] is bool ignore && ignore ? Time.deltaTime / Math.Max(Time.timeScale, 1e-9f) : Time.deltaTime;
		if (!began)
		{
			delayLeft -= dt;
			if (delayLeft > 0f) return;
			Begin();
			dt = 0f;
		}
		percent = duration > 0f ? Math.Min(1f, percent + dt / duration) : 1f;
		Apply(percent >= 1f ? 1f : Ease(percent));
		if (percent < 1f || stopped) return;
		isRunning = false;
		stopped = true;
		Engine.DestroyNow(this);
		if (args["oncomplete"] is string complete)
		{
			GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
			if (Has("oncompleteparams")) receiver.SendMessage(complete, args["oncompleteparams"]);
			else receiver.SendMessage(complete);
		}
	}

	void Begin()
	{
		began = true;
		isRunning = true;
		foreach (iTween other in gameObject.GetComponentsOnObject<iTween>())
			if (other != this && other.began && !other.stopped && other.kind == kind) other.Kill();
		Transform t = transform;
		switch (kind)
		{
			// Always world position: iTween's islocal argument is not read.
			case "move/to": fromVector = t.position; toVector = Axes(t.position); break;
			case "move/from": toVector = t.position; fromVector = Axes(t.position); t.position = fromVector; break;
			case "rotate/to":
				fromVector = t.eulerAngles;
				// Only x, y and z are read. iTween's rotation argument is ignored for rotate/to.
				Vector3 target = new Vector3(Float("x", fromVector.x), Float("y", fromVector.y), Float("z", fromVector.z));
				toVector = fromVector + new Vector3(Shortest(fromVector.x, target.x), Shortest(fromVector.y, target.y), Shortest(fromVector.z, target.z));
				break;
			case "rotate/by":
				fromVector = applied = Vector3.zero;
				toVector = (args["amount"] is Vector3 a ? a : new Vector3(Float("x", 0), Float("y", 0), Float("z", 0))) * 360f;
				break;
			case "scale/from": toVector = t.localScale; fromVector = Axes(t.localScale); t.localScale = fromVector; break;
			case "scale/by": fromVector = t.localScale; toVector = Vector3.Scale(fromVector, (Vector3)args["amount"]); break;
			case "value/to": fromValue = Float("from", 0f); toValue = Float("to", 0f); break;
			case "color/fade":
				Renderer rend = GetComponent<Renderer>();
				fromValue = rend != null ? rend.material.color.a : 1f;
				toValue = Float("alpha", 0f);
				break;
			case "shake/rotation":
				restRotation = t.localRotation;
				toVector = args["amount"] is Vector3 amount ? amount : new Vector3(Float("x", 0), Float("y", 0), Float("z", 0));
				break;
		}
		duration = Float("time", 1f);
		if (Has("speed") && !Has("time"))
		{
			float distance = kind == "value/to" ? Math.Abs(toValue - fromValue) : (toVector - fromVector).magnitude;
			float speed = Float("speed", 1f);
			duration = speed > 0f ? distance / speed : 0f;
		}
	}

	static float Shortest(float from, float to)
	{
		float d = ((to - from) % 360f + 540f) % 360f - 180f;
		return d;
	}

	void Apply(float k)
	{
		Transform t = transform;
		Vector3 v = fromVector + (toVector - fromVector) * k;
		switch (kind)
		{
			case "move/to": case "move/from": t.position = v; break;
			case "rotate/to": t.eulerAngles = v; break;
			case "rotate/by": Vector3 step = v - applied; applied = v; t.Rotate(step.x, step.y, step.z); break;
			case "scale/from": case "scale/by": t.localScale = v; break;
			case "value/to":
				float value = fromValue + (toValue - fromValue) * k;
				// onupdate is always sent to the tweened object. iTween's onupdatetarget is not
				// read.
				if (args["onupdate"] is string update) SendMessage(update, value);
				break;
			case "color/fade":
				float alpha = fromValue + (toValue - fromValue) * k;
				// Every child renderer fades, as with iTween's default includechildren, but that
				// argument is never read.
				foreach (Renderer r in GetComponentsInChildren<Renderer>()) { Color c = r.material.color; c.a = alpha; r.material.color = c; }
				break;
			case "shake/rotation":
				if (percent >= 1f) { t.localRotation = restRotation; break; }
				float fade = 1f - percent;
				t.localRotation = restRotation * Quaternion.Euler(
					UnityEngine.Random.Range(-toVector.x, toVector.x) * fade, UnityEngine.Random.Range(-toVector.y, toVector.y) * fade,
					UnityEngine.Random.Range(-toVector.z, toVector.z) * fade);
				break;
		}
	}

	float Ease(float p)
	{
		switch (ease)
		{
			case EaseType.linear: return p;
			case EaseType.easeInQuad: return p * p;
			case EaseType.easeInOutQuad: return p < 0.5f ? 2f * p * p : 1f - 2f * (1f - p) * (1f - p);
			case EaseType.easeInSine: return 1f - (float)Math.Cos(p * Math.PI / 2);
			case EaseType.easeOutSine: return (float)Math.Sin(p * Math.PI / 2);
			case EaseType.easeInExpo: return p <= 0f ? 0f : (float)Math.Pow(2, 10 * (p - 1));
			case EaseType.easeOutExpo: return p >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * p);
			case EaseType.easeInOutExpo:
				if (p <= 0f || p >= 1f) return p;
				return p < 0.5f ? (float)Math.Pow(2, 20 * p - 10) / 2 : (2 - (float)Math.Pow(2, -20 * p + 10)) / 2;
			case EaseType.easeInOutBack:
				const float c = 1.70158f * 1.525f;
				return p < 0.5f
					? (float)(Math.Pow(2 * p, 2) * ((c + 1) * 2 * p - c)) / 2
					: (float)(Math.Pow(2 * p - 2, 2) * ((c + 1) * (p * 2 - 2) + c) + 2) / 2;
		}
		return p;
	}
}
