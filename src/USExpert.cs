/*
 * Mission won by destroying enemies until their combined starting health reaches a per-level
 * total. Kills count only when the player object's name contains PlayerUS. Enable resets the tally
 * and subscribes to EnemyDie, and Disable unsubscribes.
 */
using System;
using UnityEngine;

[Serializable]
public class USExpert : Mission {

	public float[] maxDamage;
	
	protected float damageCount;
	
	public USExpert()
	{
		name = "American Expert";
		key = "MissionUSExpert";
		difficulty = 2;
		medalReward = 2;
		maxLevel = 3;
		iconFilename = "icon-misson-flags-usa";
		maxDamage = new float[]{ 500, 1500, 2000 };
		if (maxDamage.Length != maxLevel) Debug.LogError("Damage limit array size must be the same as the maximum level defined in the class");
	}
	
	/**
	 * Event Handlers
	 */

	public override void Enable()
	{
		base.Enable();
		
		damageCount = 0;
		
		Messenger.AddListener<GameObject>("EnemyDie", OnEnemyDie);
	}

	public override void Disable()
	{
		base.Disable();
		
		Messenger.RemoveListener<GameObject>("EnemyDie", OnEnemyDie);
	}
	
	public override string GetDescription()
	{
		return Localization.instance.Get("MissionUSExpertDesc");
	}
	
	public override string GetProgress()
	{
		if (levelData.playerObject.name.Contains("PlayerUS"))
			return damageCount.ToString() + " out of " + maxDamage[levelAchieved].ToString() + " damage";
		else
			return "Please use Jane Michelle Smith";
	}

	protected virtual void OnEnemyDie(GameObject enemyObj)
	{
		if (levelData.playerObject.name.Contains("PlayerUS"))
		{
			// Adds the enemy's originHealth rather than the damage actually dealt. Kills worth 200
			// and 350 reach the first-level target of 500.
			damageCount += enemyObj.GetComponent<Enemy>().originHealth;
			
			// Uses greater-or-equal, so overshooting the target still completes the mission.
			if (damageCount >= maxDamage[levelAchieved])
			{
				Messenger.Broadcast<Mission>("MissionAccomplished", this);
			}
		}
	}
}
