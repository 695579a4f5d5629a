/*
 * Inherits the usage counting of InFlightRepair with its own targets of 5, 8 or 10 repairs per
 * level. It passes a repair on to that counting only when the player is healthy enough.
 */
using System;
using UnityEngine;

[Serializable]
public class BetterSafeThanSorry : InFlightRepair
{
	public BetterSafeThanSorry(){
		name = "Better Safe Than Sorry";
		key = "MissionBetterSafeThanSorry";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 3;
		iconFilename = "icon-misson-consumeable";
		
		maxUsage = new int[]{5, 8, 10};
		
		if(maxUsage.Length!=maxLevel){
			Debug.LogError("Usage limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override  string GetDescription()
	{
		return Localization.instance.Get("MissionBetterSafeThanSorryDesc");
	}

	//a repair only counts while health is still above 75%
	protected override void OnStartFieldRepair ()
	{
		// The comparison is strict: with originHealth 100, a repair at health 75 is ignored, while
		// one at 76 is counted.
		if(levelData.playerData.health > levelData.playerData.originHealth * 0.75f){
			base.OnStartFieldRepair ();
		}
	}
}
