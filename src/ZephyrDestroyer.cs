/*
 * Destroyer mission that counts a kill only when the enemy carries an EnemyZeppelin component. The
 * base handler does the counting for those kills.
 */
using System;
using UnityEngine;

[Serializable]
public class ZephyrDestroyer : Destroyer {

	public ZephyrDestroyer()
	{
		name = "Zephyr Destroyer";
		key = "MissionZephyrDestroyer";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-destroyer-zephyr";
		maxKills = new int[]{ 5, 10, 15 };
        if (maxKills.Length != maxLevel) Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
	}
	
	/**
	 * Event Handlers
	 */
	 
	public override string GetDescription()
	{
		return Localization.instance.Get("MissionZephyrDestroyerDesc");
	}
	
	protected override void OnEnemyDie(GameObject enemyObj)
	{
		EnemyZeppelin zeppelin = enemyObj.GetComponent<EnemyZeppelin>();
		// Other enemy types return without touching the kill count.
		if (zeppelin)
		{
			base.OnEnemyDie(enemyObj);
		}
	}
}
