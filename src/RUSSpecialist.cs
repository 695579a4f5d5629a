/*
 * Survival wave mission limited to a player object whose name contains PlayerRUS. Wave changes
 * reach the base class, and its progress text is shown, only for that player; otherwise a prompt
 * is returned. The targets are 3, 5 and 10 waves by level.
 */
using UnityEngine;

[System.Serializable]
public class RUSSpecialist : Survival
{
	public RUSSpecialist () : base()
	{
		name = "Russian Specialist";
		key = "MissionRussianSpecialist";
		difficulty = 3;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-flags-soviet";
		
		maxWaves = new int[] { 3, 5, 10 };
		if (maxWaves.Length != maxLevel) {
			Debug.LogError ("Waves array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get ("MissionRussianSpecialistDesc");
	}
	
	public override string GetProgress ()
	{
		if (levelData.playerObject.name.Contains ("PlayerRUS")) {
			return base.GetProgress ();
		} else {
			return "Please use Anna Antonov";	
		}
	}
	
	protected override void OnWaveChange (int newWave)
	{
		if (levelData.playerObject.name.Contains ("PlayerRUS")) {
			base.OnWaveChange (newWave);	
		}
	}
}
