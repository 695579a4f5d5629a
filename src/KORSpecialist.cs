/*
 * A wave mission built on Survival that passes wave changes to the base handler only when the
 * player object's name contains PlayerKorea; otherwise the progress text asks the player to use
 * that character.
 */
using System;

[Serializable]
public class KORSpecialist : Survival
{
	public KORSpecialist ()
	{
		name = "Korean Specialist";
		key = "MissionKoreanSpecialist";
		difficulty = 3;
		medalReward = 1;
		maxLevel = 3;
		
		maxWaves = new int[3]{3, 5, 10};
		
		if (maxWaves.Length != maxLevel)
		{
			UnityEngine.Debug.LogError("Waves array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get("MissionKoreanSpecialistDesc");
	}
	
	public override string GetProgress ()
	{
		if (levelData.playerObject.name.Contains("PlayerKorea")) {
			return base.GetProgress();
		} else {
			return "Please use Byin Tang Hwalyeohan";
		}
	}
	
	protected override void OnWaveChange (int newWave)
	{
		// Tested on each wave change rather than cached at Enable.
		if (levelData.playerObject.name.Contains("PlayerKorea")) {
			base.OnWaveChange(newWave);
		}
	}
}
