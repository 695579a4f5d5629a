/*
 * A Destroyer variant that only forwards deaths of objects with an EnemyFighter3 component to the
 * base kill counting, against targets of 5, 10 or 15 kills per level.
 */
using System;
using UnityEngine;

[Serializable]
public class CF12Destroyer : Destroyer
{
	public CF12Destroyer(){
		name = "Briccone-12 Destroyer";
		key = "MissionEnemy3Destroyer";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-destroyer-cf12";

		maxKills = new int[]{5,10,15};
		
		if(maxKills.Length!=maxLevel){
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override  string GetDescription()
	{
		return Localization.instance.Get("MissionEnemy3DestroyerDesc");
	}

	protected override void OnEnemyDie(GameObject enemyObj){
		EnemyFighter3 enemy = enemyObj.GetComponent<EnemyFighter3>();
		// Unity's implicit conversion makes this false when the object has no EnemyFighter3, so
		// other enemies' deaths never reach the base count.
		if(enemy){
			base.OnEnemyDie (enemyObj);
		}
	}
}
