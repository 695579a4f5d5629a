using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs IEnumerable routines that belong to no object: plain classes such as missions use it too.
/// Destroying an object does not stop its routines; they end by their own flags or through
/// DestroyCoroutine. Waits count game time, so the routines freeze with Time.timeScale.
/// </summary>
public class CoroutineManager : MonoBehaviour
{
	public class WaitForSeconds
	{
		public float seconds;
		
		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
	
	private static List<CoroutineBase> routines = new List<CoroutineBase>();
	private static CoroutineManager driver;
	
	/// <summary>
	/// The first step runs at once; the rest advance each frame.
	/// </summary>
	public static CoroutineBase StartCoroutine(IEnumerable routine)
	{
		if(!driver)
		{
			GameObject driverObject = new GameObject("CoroutineManager");
			DontDestroyOnLoad(driverObject);
			driver = driverObject.AddComponent<CoroutineManager>();
		}
		
		CoroutineBase coroutine = new CoroutineBase();
		coroutine.routine = routine.GetEnumerator();
		routines.Add(coroutine);
		Step(coroutine);
		return coroutine;
	}
	
	/// <summary>
	/// Safe on a routine that is null, already finished or already destroyed.
	/// </summary>
	public static void DestroyCoroutine(CoroutineBase coroutine)
	{
		if(coroutine == null)
		{
			return;
		}
		coroutine.isFinished = true;
		routines.Remove(coroutine);
	}
	
	private static void Step(CoroutineBase coroutine)
	{
		bool more;
		try
		{
			more = coroutine.routine.MoveNext();
		}
		catch(System.Exception e)
		{
			Debug.LogError("Coroutine failed: " + e);
			more = false;
		}
		
		if(!more)
		{
			DestroyCoroutine(coroutine);
			return;
		}
		
		WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
		coroutine.resumeTime = wait != null ? Time.time + wait.seconds : Time.time;
	}
	
	private void Update()
	{
		foreach(CoroutineBase coroutine in routines.ToArray())
		{
			if(!coroutine.isFinished && Time.time >= coroutine.resumeTime)
			{
				Step(coroutine);
			}
		}
	}
}
