/*
 * Times how long the player goes without a mega bomb or flare ending. Enable records the start
 * time and starts a polling coroutine, and each StopMegaBomb or StopFlare message resets the start
 * to now. The coroutine checks every quarter second while the mission is enabled and broadcasts
 * MissionAccomplished once the elapsed time exceeds the level's limit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class RawFighter : Mission
{
	public float[] maxSecs;
	
	protected float timeStarted;
	
	public RawFighter () : base()
	{
		name = "Raw Fighter";
		key = "MissionRawFighter";
		difficulty = 2;
		medalReward = 2;
		maxLevel = 3;
		iconFilename = "icon-misson-survival";
		
		maxSecs = new float[] { 120, 300, 600 };
		if (maxSecs.Length != maxLevel) {
			Debug.LogError ("Maximum seconds array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override void Enable ()
	{
		base.Enable ();
		
		timeStarted = Time.time;
		CoroutineManager.StartCoroutine (StartTimer ());
		
		Messenger.AddListener ("StopMegaBomb", OnUsePowerup);
		Messenger.AddListener ("StopFlare", OnUsePowerup);
	}
	
	public override void Disable ()
	{
		base.Disable ();
		
		Messenger.RemoveListener ("StopMegaBomb", OnUsePowerup);
		Messenger.RemoveListener ("StopFlare", OnUsePowerup);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get ("Survive without using any Consumables");	
	}
	
	public override string GetProgress ()
	{
		return (Time.time - timeStarted).ToString ("N") + "s out of " + maxSecs [levelAchieved].ToString () + "s";	
	}
	
	protected IEnumerable StartTimer ()
	{
		while (enabled) {
			// The test is strictly greater than, so at level 0 the broadcast comes on the first
			// poll after 120 seconds. The controller's Disable then clears enabled, which ends the
			// loop.
			if (Time.time - timeStarted > maxSecs [levelAchieved]) {
				Messenger.Broadcast<Mission> ("MissionAccomplished", this);
			}
			
			yield return new CoroutineManager.WaitForSeconds (.25f);
		}
	}
	
	protected virtual void OnUsePowerup ()
	{
		timeStarted = Time.time;
	}
}
