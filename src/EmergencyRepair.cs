/*
 * A field-repair usage mission that counts a repair only when it starts while the player's health
 * is below 20 percent of its original value, with smaller usage targets at each level.
 */
using System;

[Serializable]
public class EmergencyRepair : InFlightRepair
{
	public EmergencyRepair ()
	{
		name = "Emergency Repair";
		key = "MissionEmergencyRepair";
		difficulty = 3;
		medalReward = 2;
		maxLevel = 3;
		
		iconFilename = "icon-misson-consumeable";
		
		maxUsage = new int[3]{2, 3, 5};
		
		if (maxUsage.Length != maxLevel)
		{
			UnityEngine.Debug.LogError("Usage limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get("MissionEmergencyRepairDesc");
	}
	
	protected override void OnStartFieldRepair ()
	{
		// For example, an originHealth of 500 gives a cutoff of 100, so a repair started at 100 or
		// above is not counted.
		if (levelData.playerData.health < levelData.playerData.originHealth*.20f) {
			base.OnStartFieldRepair();
		}
	}
}
