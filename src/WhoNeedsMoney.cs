/*
 * Mission won by going a set number of seconds without receiving gold. Enable stamps the start
 * time and launches a polling coroutine. Each ReceiveGold message moves the start time to now,
 * which restarts the count. The coroutine broadcasts MissionAccomplished once the elapsed time
 * passes the level's limit.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WhoNeedsMoney : Mission {
	
	public float[] maxSecs;
	
	protected float timeStarted;
	
	public WhoNeedsMoney()
	{
		name = "Who Needs Money?";
		key = "MissionWhoNeedsMoney";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-gold";
		maxSecs = new float[]{ 30.0f, 45.0f, 60.0f };
    	if (maxSecs.Length != maxLevel) Debug.LogError("Maximum seconds array size must be the same as the maximum level defined in the class");
	}
	
	/**
	 * Event Handlers
	 */

	public override void Enable()
	{
		base.Enable();
		timeStarted = Time.time;
		
		CoroutineManager.StartCoroutine(StartTimer());
		Messenger.AddListener<int>("ReceiveGold", OnReceiveGold);
	}

	public override void Disable()
	{
		base.Disable();
		
		Messenger.RemoveListener<int>("ReceiveGold", OnReceiveGold);
	}
	
	public override string GetDescription()
	{
		return Localization.instance.Get("MissionWhoNeedsMoneyDesc");
	}
	
	public override string GetProgress()
	{
		// Format N shows two decimals, so 12.5 elapsed seconds reads as 12.50s.
		return (Time.time - timeStarted).ToString("N") + "s out of " + maxSecs[levelAchieved].ToString() + "s";
	}
	
	protected IEnumerable StartTimer()
	{
		while (enabled)
		{
			if (Time.time - timeStarted > maxSecs[levelAchieved])
			{
				Messenger.Broadcast<Mission>("MissionAccomplished", this);
			}
			// Checks four times a second and keeps broadcasting on every check after the limit,
			// for as long as the mission is enabled.
			yield return new CoroutineManager.WaitForSeconds(0.25f);
		}
	}

    protected virtual void OnReceiveGold(int goldAmount)
	{
		timeStarted = Time.time;
	}
}
