/*
 * Times how long the player goes without firing. Enable records the start time and starts a
 * quarter-second polling coroutine, and each PlayerFire message restarts the clock. While the
 * mission is enabled, the coroutine broadcasts MissionAccomplished once the elapsed time exceeds
 * the level limit of 60, 120 or 180 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Serenity : Mission
{
	public float[] maxSecs;
	
	protected float timeStarted;
	
	public Serenity () : base()
	{
		name = "Serenity";
		key = "MissionSerenity";
		difficulty = 1;
		maxLevel = 3;
		
		maxSecs = new float[] { 60, 120, 180 };
		if (maxSecs.Length != maxLevel) {
			Debug.LogError ("Maximum seconds array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override void Enable ()
	{
		base.Enable ();
		
		timeStarted = Time.time;
		CoroutineManager.StartCoroutine (StartTimer ());
		
		Messenger.AddListener ("PlayerFire", OnPlayerFire);
	}
	
	public override void Disable ()
	{
		base.Disable ();
		
		Messenger.RemoveListener ("PlayerFire", OnPlayerFire);
	}
	
	public override string GetDescription ()
	{
		string desc = Localization.instance.Get ("MissionSerenityDesc");
		// The [xxx] placeholder in the localized text receives the current level's limit in
		// seconds, for example 60 at level 0.
		desc = desc.Replace ("[xxx]", maxSecs [levelAchieved].ToString ());
		
		return desc;
	}
	
	public override string GetProgress ()
	{
		return (Time.time - timeStarted).ToString ("N") + "s out of " + maxSecs [levelAchieved].ToString () + "s";	
	}
	
	protected IEnumerable StartTimer ()
	{
		while (enabled) {
			if (Time.time - timeStarted > maxSecs [levelAchieved]) {
				Messenger.Broadcast<Mission> ("MissionAccomplished", this);
			}
			
			yield return new CoroutineManager.WaitForSeconds (.25f);
		}
	}
	
	protected virtual void OnPlayerFire ()
	{
		timeStarted = Time.time;
	}
}
