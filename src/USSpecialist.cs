/*
 * Survival mission restricted to a player object whose name contains PlayerUS. Wave changes with
 * any other player are dropped before the base check, and progress shows a prompt instead.
 */
using System;
using UnityEngine;

[Serializable]
public class USSpecialist : Survival {

	public USSpecialist()
	{
		name = "American Specialist";
		key = "MissionUSSpecialist";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-flags-usa";
		maxWaves = new int[]{ 3, 5, 10 };
		if (maxWaves.Length != maxLevel) Debug.LogError("Waves array size must be the same as the maximum level defined in the class");
	}
	
	/**
	 * Event Handlers
	 */
	 
	public override string GetDescription()
	{
		return Localization.instance.Get("MissionUSSpecialistDesc");
	}
	
	public override string GetProgress()
	{
		if (levelData.playerObject.name.Contains("PlayerUS")) return base.GetProgress();
		else return "Please use Jane Michelle Smith";
	}
	
	protected override void OnWaveChange(int newWave)
	{
		// startWave is still recorded by the base Enable, whatever the player.
		if (levelData.playerObject.name.Contains("PlayerUS")) base.OnWaveChange(newWave);
	}
}
