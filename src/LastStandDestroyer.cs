/*
 * Counts a kill toward the base Destroyer goal only while a player object exists and its health is
 * below a fraction of its starting health. With the 0.25 threshold, a kill at 240 of 1000 health
 * counts, but one at 250 does not.
 */
using UnityEngine;

[System.Serializable]
public class LastStandDestroyer : Destroyer
{
	public float minimumHealthPercent;
	
	public LastStandDestroyer () : base()
	{
		name = "Last Stand Destroyer";
		key = "MissionLastStandDestroyer";
		difficulty = 2;
		medalReward = 2;
		maxLevel = 3;
		iconFilename = "icon-misson-destroyer";
		
		maxKills = new int[] { 5, 10, 15 };
		minimumHealthPercent = 0.25f;
		if (maxKills.Length != maxLevel) {
			Debug.LogError ("Killing limit array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get ("MissionLastStandDestroyerDesc");
	}
	
	protected override void OnEnemyDie (GameObject enemyObj)
	{
		if (levelData.playerObject &&
		    (levelData.playerData.health < (levelData.playerData.originHealth * minimumHealthPercent))) {
			base.OnEnemyDie (enemyObj);
		}
	}
}
