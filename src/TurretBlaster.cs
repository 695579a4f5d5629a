/*
 * Boss mission won by destroying every turret on the boss within maxTime seconds of the first
 * turret kill in a run. Enable resets the state and subscribes to boss spawn, boss death and part
 * death messages, and Disable removes them. OnBossSpawn and OnBossDie set and clear bossData.
 * GetProgress reads bossData for the turret total, and OnBossPartDie reads it to decide when the
 * mission is complete.
 */
using UnityEngine;
using System;

[Serializable]
public class TurretBlaster : Mission
{
	public float maxTime;
	
	protected bool bossPresent;
	protected BossHorton bossData;
	/// <summary>
	/// 0 until the first turret of a run is destroyed, then the time at which that run began.
	/// </summary>
	protected float startTime;
	protected int killCount;
	
	public TurretBlaster()
	{
		name = "Turret Blaster";
		key = "MissionTurretBlaster";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 1;
		iconFilename = "icon-misson-destroyer-condor";
		maxTime = 10.0f;
	}
	
	/**
	 * Event Handlers
	 */

	public override void Enable()
	{
		base.Enable();
		
		killCount = 0;
		startTime = 0;
		bossData = null;
		
		Messenger.AddListener<GameObject>("BossPartDie", OnBossPartDie);
		Messenger.AddListener<GameObject>("BossSpawn", OnBossSpawn);
		Messenger.AddListener<GameObject>("BossDie", OnBossDie);
	}

	public override void Disable()
	{
		base.Disable();
	
		Messenger.RemoveListener<GameObject>("BossPartDie", OnBossPartDie);
		Messenger.RemoveListener<GameObject>("BossSpawn", OnBossSpawn);
		Messenger.RemoveListener<GameObject>("BossDie", OnBossDie);
	}
	
	public override string GetDescription()
	{
		string desc = Localization.instance.Get("MissionTurretBlasterDesc");
		desc = desc.Replace("[xxx]", maxTime.ToString());
		return desc;
	}
	
	public override string GetProgress()
	{
		if (bossData)
		{
			if (startTime == 0) return killCount.ToString() + " out of " + bossData.numberOfTurret.ToString() + " turrets";
			else
			{
				float timeLeft = maxTime - (Time.time - startTime);
				if (timeLeft < 0) return "Time out!";
				else return killCount.ToString() + " out of " + bossData.numberOfTurret.ToString() + " turrets, " + timeLeft.ToString("N1") + "s left";
			}
		}
		else return "Wait until Condor Bomber appears";
	}
	
	protected virtual void OnBossSpawn(GameObject bossObj)
	{
		// Only objects whose name contains BossHorton are tracked. Any other boss leaves bossData
		// unchanged.
		if (bossObj.name.Contains("BossHorton")) bossData = bossObj.GetComponent<BossHorton>();
	}
	
	protected virtual void OnBossDie(GameObject bossObj)
	{
		if (bossObj.name.Contains("BossHorton")) bossData = null;
	}
	
	protected virtual void OnBossPartDie(GameObject bossPartObj)
	{
		if (bossPartObj.name.Contains("TURRET"))
		{
			// A kill after the window has closed restarts the count at one with a new start time.
			// With maxTime 10, a first kill at 20s and the next at 31s, the count goes back to 1.
			if (killCount == 0 || (Time.time - startTime) > maxTime)
			{
				startTime = Time.time;
				killCount = 1;
			}
			else
			{
				killCount++;
			}
			
			if (killCount == bossData.numberOfTurret)
			{
				Messenger.Broadcast<Mission>("MissionAccomplished", this);
			}
		}
	}
}
