/*
 * Survival mission that counts waves only when the player object's name contains PlayerUK. With
 * any other player, wave changes are ignored and progress shows a prompt instead.
 */
using System;
using UnityEngine;

[Serializable]
public class UKSpecialist : Survival {

	public UKSpecialist()
	{
		name = "British Specialist";
		key = "MissionBritishSpecialist";
		difficulty = 3;
		medalReward = 2;
		maxLevel = 3;
		iconFilename = "icon-misson-flags-british";
		maxWaves = new int[]{ 3, 5, 10 };
		// Logged, not thrown, so a size mismatch still builds the mission.
		if (maxWaves.Length != maxLevel) Debug.LogError("Waves array size must be the same as the maximum level defined in the class");
	}
	
	/**
	 * Event Handlers
	 */
	 
	public override string GetDescription()
	{
		return Localization.instance.Get("MissionBritishSpecialistDesc");
	}
	
	public override string GetProgress()
	{
		if (levelData.playerObject.name.Contains("PlayerUK")) return base.GetProgress();
		else return "Please use Alicia Elizabeth Bell";
	}
	
	protected override void OnWaveChange(int newWave)
	{
		// The name check runs before the base wave check, and startWave is still recorded by the
		// base Enable.
		if (levelData.playerObject.name.Contains("PlayerUK")) base.OnWaveChange(newWave);
	}
}
