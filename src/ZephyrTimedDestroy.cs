/*
 * Timed destroyer mission restricted to enemies carrying an EnemyZeppelin component. Each level
 * needs fewer kills and allows longer windows than TimedDestroy.
 */
using System;
using UnityEngine;

[Serializable]
public class ZephyrTimedDestroy : TimedDestroy {

	public ZephyrTimedDestroy()
	{
		name = "Fast Zephyr Destroyer";
		key = "MissionFastZephyrDestroyer";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 3;
		iconFilename = "icon-misson-destroyer-zephyr";
		maxKills = new int[]{ 2, 3, 4 };
		killInterval = new float[]{ 10.0f, 15.0f, 20.0f };
		if (maxKills.Length != maxLevel) Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
	}
	
	/**
	 * Event Handlers
	 */
	 	
	public override string GetDescription()
	{
		string desc = Localization.instance.Get("MissionFastZephyrDestroyerDesc");
		desc = desc.Replace("[xxx]", killInterval[levelAchieved].ToString());
		return desc;
	}
	
	protected override void OnEnemyDie(GameObject enemyObj)
	{
		EnemyZeppelin zeppelin = enemyObj.GetComponent<EnemyZeppelin>();
		// Kills of other enemies neither extend nor reset the streak, because the whole
		// TimedDestroy handler is skipped.
		if (zeppelin)
		{
			base.OnEnemyDie(enemyObj);
		}
	}
}
