/*
 * Three TimedDestroy variants that differ only in their data and in which enemy component they
 * accept. Each constructor sets per-level kill targets and killInterval values on the base class.
 * Each description puts the current killInterval value in place of the [xxx] placeholder. Each
 * OnEnemyDie override passes a death on to TimedDestroy only when the object carries the matching
 * EnemyFighter component.
 */
using UnityEngine;

[System.Serializable]
public class CF18TimedDestroy : TimedDestroy {
	public CF18TimedDestroy ()
	{
		name = "Fast CRC-18 Destroyer";
		key = "MissionEnemy1FastDestroyer";
		difficulty = 2;
		medalReward = 3;
		maxLevel = 3;
		
		iconFilename = "icon-misson-destroyer-cf18";
		
		// Both arrays are indexed by levelAchieved, but only maxKills is compared with maxLevel
		// below.
		maxKills = new int[3]{2, 3, 4};
		killInterval = new float[3]{5.0f, 10.0f, 15.0f};
		
		if (maxKills.Length != maxLevel)
		{
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription ()
	{
		var str = Localization.instance.Get("MissionEnemy1FastDestroyerDesc");
		// The localized text is expected to contain [xxx]; at level 1 it becomes 10.
		str = str.Replace("[xxx]", killInterval[levelAchieved].ToString());
		
		return str;
	}
	protected override void OnEnemyDie (GameObject enemyObj)
	{
		var enemyFighter1 = enemyObj.GetComponent<EnemyFighter1>();
		// Other enemy types never reach the base handler.
		if (enemyFighter1) {
			base.OnEnemyDie(enemyObj);
		}
	}
}
[System.Serializable]
public class CF19TimedDestroy : TimedDestroy {
	public CF19TimedDestroy ()
	{
		name = "Fast Q-19 Destroyer";
		key = "MissionEnemy2FastDestroyer";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 3;
		
		iconFilename = "icon-misson-destroyer-cf19";
		
		maxKills = new int[3]{2, 3, 4};
		// The same values as the other two variants; level 2 pairs 4 kills with 15.
		killInterval = new float[3]{5.0f, 10.0f, 15.0f};
		
		if (maxKills.Length != maxLevel)
		{
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription ()
	{
		var str = Localization.instance.Get("MissionEnemy2FastDestroyerDesc");
		str = str.Replace("[xxx]", killInterval[levelAchieved].ToString());
		
		return str;
	}
	protected override void OnEnemyDie (GameObject enemyObj)
	{
		var enemyFighter2 = enemyObj.GetComponent<EnemyFighter2>();
		// Only deaths of objects with EnemyFighter2 are passed on.
		if (enemyFighter2) {
			base.OnEnemyDie(enemyObj);
		}
	}
}
[System.Serializable]
public class CF12TimedDestroy : TimedDestroy {
	public CF12TimedDestroy ()
	{
		name = "Fast Briccone-12 Destroyer";
		key = "MissionEnemy3FastDestroyer";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 3;
		
		iconFilename = "icon-misson-destroyer-cf12";
		
		maxKills = new int[3]{2, 3, 4};
		killInterval = new float[3]{5.0f, 10.0f, 15.0f};
		
		if (maxKills.Length != maxLevel)
		{
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription ()
	{
		var str = Localization.instance.Get("MissionEnemy3FastDestroyerDesc");
		str = str.Replace("[xxx]", killInterval[levelAchieved].ToString());
		
		return str;
	}
	protected override void OnEnemyDie (GameObject enemyObj)
	{
		var enemyFighter3 = enemyObj.GetComponent<EnemyFighter3>();
		// Only deaths of objects with EnemyFighter3 are passed on.
		if (enemyFighter3) {
			base.OnEnemyDie(enemyObj);
		}
	}
}
