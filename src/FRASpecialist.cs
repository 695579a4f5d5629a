/*
 * A wave mission built on Survival that passes wave changes to the base handler only when the
 * player object's name contains PlayerFrench; otherwise the progress text asks the player to use
 * that character.
 */
using System;

[Serializable]
public class FRASpecialist : Survival
{
	public FRASpecialist ()
	{
		name = "French Specialist";
		key = "MissionFrenchSpecialist";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		
		iconFilename = "icon-misson-flags-french";
		
		maxWaves = new int[3]{3, 5, 10};
		
		if (maxWaves.Length != maxLevel)
		{
			UnityEngine.Debug.LogError("Waves array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get("MissionFrenchSpecialistDesc");
	}
	
	public override string GetProgress ()
	{
		if (levelData.playerObject.name.Contains("PlayerFrench")) {
			return base.GetProgress();
		} else {
			return "Please use Sophie Dubois";
		}
	}
	
	protected override void OnWaveChange (int newWave)
	{
		// Checked on every wave change rather than cached, so the current player object's name
		// decides each time.
		if (levelData.playerObject.name.Contains("PlayerFrench")) {
			base.OnWaveChange(newWave);
		}
	}
}
