/*
 * Measures how long the player goes without taking damage. Enable stamps the start time, starts a
 * quarter-second polling coroutine and subscribes to player damage. Each hit moves the start time
 * forward to now. The coroutine compares elapsed time with the current level's limit, and Disable
 * removes the damage listener.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Avoidance: Mission
{
	public float[] maxSecs;
	protected float timeStarted;
	
	public Avoidance(){
		name = "Avoidance";
		key = "MissionAvoidance";
		difficulty = 2;
		medalReward = 2;
		maxLevel = 3;
		iconFilename = "icon-misson-survival";

		// Indexed by levelAchieved, so level 0 needs more than 15 s unhurt and level 2 needs more
		// than 45 s.
		maxSecs = new float[]{15,30,45};

		if(maxSecs.Length!=maxLevel){
			Debug.LogError("Maximum seconds array size must be the same as the maximum level defined in the class");
		}
	}

	public override void Enable ()
	{
		base.Enable ();
		timeStarted = Time.time;
		CoroutineManager.StartCoroutine(StartTimer());
		Messenger.AddListener<float>("PlayerTakingDamage", OnPlayerTakingDamage);
	}

	public override void Disable ()
	{
		base.Disable ();

		Messenger.RemoveListener<float>("PlayerTakingDamage", OnPlayerTakingDamage);
	}

	public override  string GetDescription()
	{
		return Localization.instance.Get("MissionAvoidanceDesc");
	}

	public override string GetProgress(){
		// For example, 12.3456 s elapsed with the "N" format gives roughly "12.35s out of 15s".
		return (Time.time-timeStarted).ToString ("N") + "s out of " +maxSecs[levelAchieved].ToString()+"s";
	}

	protected virtual IEnumerable StartTimer(){
		while(enabled){

			if(Time.time - timeStarted > maxSecs[levelAchieved]){
				Messenger.Broadcast<Mission>("MissionAccomplished", this);
			}

			yield return new CoroutineManager.WaitForSeconds(0.25f);
		}
	}

	protected virtual void OnPlayerTakingDamage(float healthModifier){

		// A hit at 14 s into a 15 s goal sends the count back to zero.
		timeStarted = Time.time;
	}
}
