/*
 * Mission won by surviving a set number of waves, counted from the wave in play when the mission
 * is enabled. Enable records that start wave and subscribes to WaveChange, and Disable
 * unsubscribes. OnWaveChange broadcasts MissionAccomplished when the number of waves since the
 * start equals the target for the current level.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

[Serializable]
public class Survival : Mission
{
	public int[] maxWaves;
	
	protected int startWave;
	
	public Survival()
	{
		name = "Survival";
		key = "MissionSurvival";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-survival";
		// One wave target per level, indexed by levelAchieved.
		maxWaves = new int[]{ 3, 5, 10 };
		if (maxWaves.Length != maxLevel) Debug.LogError("Waves array size must be the same as the maximum level defined in the class");
	}
	
	/**
	 * Event Handlers
	 */

	public override void Enable()
	{
		base.Enable();
		startWave = levelData.scoreData.wave;
		// Wave 0 is treated as wave 1, so counting starts from the first wave.
		if (startWave == 0) startWave = 1;
		
		Messenger.AddListener<int>("WaveChange", OnWaveChange);
	}

	public override void Disable()
	{
		base.Disable();
		Messenger.RemoveListener<int>("WaveChange", OnWaveChange);
	}
	
	public override string GetDescription()
	{
		return Localization.instance.Get("MissionSurvivalDesc");
	}
	
	public override string GetProgress()
	{
		// Clamped to the range 0 to target. With start 2, wave 9 and target 5, this shows 5 out of
		// 5.
		return (Mathf.Clamp(levelData.scoreData.wave - startWave, 0, maxWaves[levelAchieved])).ToString() + " out of " + maxWaves[levelAchieved].ToString() + " waves";
	}

	protected virtual void OnWaveChange(int newWave)
	{
		// Only an exact match triggers. With start 1 and target 3, the mission completes when wave
		// 4 arrives.
		if ((newWave - startWave) == maxWaves[levelAchieved])
		{
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
