/*
 * Destroyer mission that needs a streak of kills, each within a time window after the one before.
 * OnEnemyDie stores the time of the latest kill in lastKill. A kill inside the window extends the
 * streak through the base handler, and any other kill restarts it at one. GetProgress shows the
 * count and the seconds left in the window.
 */
using System;
using UnityEngine;

[Serializable]
public class TimedDestroy : Destroyer
{
	public float[] killInterval;

	protected float lastKill;

	public TimedDestroy()
	{
		name = "Fast Destroyer";
		key = "MissionFastDestroyer";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-timer";
		maxKills = new int[]{ 3, 5, 7 };
		killInterval = new float[]{ 5.0f, 10.0f, 15.0f };
		if (maxKills.Length != maxLevel) Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
	}

	/**
	 * Event Handlers
	 */
	 
	public override void Enable()
	{
		// 0 marks that no kill has happened yet in this run.
		lastKill = 0;
		
		base.Enable();
	}
	
	public override string GetDescription()
	{
		string desc = Localization.instance.Get("MissionFastDestroyerDesc");
		desc = desc.Replace("[xxx]", killInterval[levelAchieved].ToString());
		return desc;
	}
	
	public override string GetProgress()
	{
		float tLeft;
		if (killCount == 0) tLeft = killInterval[levelAchieved];
		else
		{
			// Once the window has passed, the full interval is shown again. With interval 5 and 7
			// seconds since the last kill, it shows 5.0s.
			if (killInterval[levelAchieved] - (Time.time - lastKill) > 0) tLeft = killInterval[levelAchieved] - (Time.time - lastKill);
			else tLeft = killInterval[levelAchieved];
		}
		return killCount.ToString() + " out of " + maxKills[levelAchieved].ToString() + " killed. " + tLeft.ToString("N1") + "s left";
	}
	
	protected override void OnEnemyDie(GameObject enemyObj)
	{
		// The first kill sets the streak to one directly, without going through the base handler.
		if (lastKill == 0)
		{
			killCount = 1;
			lastKill = Time.time;
		}
		else if (Time.time < lastKill + killInterval[levelAchieved])
		{
			base.OnEnemyDie(enemyObj);
			lastKill = Time.time;
		}
		else
		{
			killCount = 1;
			lastKill = Time.time;
		}
	}
}
