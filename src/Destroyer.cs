/*
 * Kill-count missions driven by EnemyDie events. Destroyer counts every enemy death after Enable
 * and broadcasts MissionAccomplished when the count equals the target for levelAchieved.
 * CF18Destroyer and CF19Destroyer inherit the counting, reset and subscription. They replace only
 * the constructor data and the description key, and add a filter in OnEnemyDie that passes a death
 * to the base handler only when the object has a particular enemy component. A subclass must call
 * base.OnEnemyDie for a kill to count.
 */
using System;

[Serializable]
public class Destroyer : Mission
{
	public int[] maxKills;
	protected int killCount;
	
	public Destroyer ()
	{
		name = "Destroyer";
		key = "MissionDestroyer";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		
		iconFilename = "icon-misson-destroyer";
		
		// Kill targets by level index: 10, 25 and 40.
		maxKills = new int[3]{10, 25, 40};
		
		if (maxKills.Length != maxLevel)
		{
			UnityEngine.Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable ()
	{
		base.Enable();
		// Cleared on each Enable so a new activation starts from zero.
		killCount = 0;
		Messenger.AddListener<UnityEngine.GameObject>("EnemyDie", OnEnemyDie);
	}
	
	public override void Disable ()
	{
		base.Disable();
		Messenger.RemoveListener<UnityEngine.GameObject>("EnemyDie", OnEnemyDie);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get("MissionDestroyerDesc");
	}
	
	public override string GetProgress ()
	{
		return killCount.ToString() + " out of " + maxKills[levelAchieved].ToString() + " destroyed";
	}
	
	protected virtual void OnEnemyDie (UnityEngine.GameObject enemyObj)
	{
		// No filtering happens here; subclasses filter before calling in.
		killCount++;
		
		// Fires once, on the kill that reaches the target exactly.
		if (killCount == maxKills[levelAchieved])
		{
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
[Serializable]
public class CF18Destroyer : Destroyer {
	public CF18Destroyer ()
	{
		name = "CRC-18 Destroyer";
		key = "MissionEnemy1Destroyer";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		
		iconFilename = "icon-misson-destroyer-cf18";
		
		// Overwrites the array set by the Destroyer constructor, which runs first.
		maxKills = new int[3]{5, 10, 15};
		
		if (maxKills.Length != maxLevel)
		{
			UnityEngine.Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get("MissionEnemy1DestroyerDesc");
	}
	
	protected override void OnEnemyDie (UnityEngine.GameObject enemyObj)
	{
		var enemyFighter1 = enemyObj.GetComponent<EnemyFighter1>();
		// Deaths of other enemy types are dropped before they reach the counter.
		if (enemyFighter1) {
			base.OnEnemyDie(enemyObj);
		}
	}
}
[Serializable]
public class CF19Destroyer : Destroyer {
	public CF19Destroyer ()
	{
		name = "Q-19 Quicksilver Destroyer";
		key = "MissionEnemy2Destroyer";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		
		iconFilename = "icon-misson-destroyer-cf19";
		
		maxKills = new int[3]{5, 10, 15};
		
		if (maxKills.Length != maxLevel)
		{
			UnityEngine.Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get("MissionEnemy2DestroyerDesc");
	}
	
	protected override void OnEnemyDie (UnityEngine.GameObject enemyObj)
	{
		var enemyFighter2 = enemyObj.GetComponent<EnemyFighter2>();
		// Only deaths of objects with EnemyFighter2 reach the shared counter.
		if (enemyFighter2) {
			base.OnEnemyDie(enemyObj);
		}
	}
}
