/*
 * Sentinel's damage-taken mission, limited to a player object whose name contains PlayerRUS; other
 * players' damage never reaches the base counter. The description fills [xxx] with the level's
 * fraction as a percentage, so 1.5 at level 0 becomes 150.
 */
using UnityEngine;

[System.Serializable]
public class RUSExpert : Sentinel
{
	public RUSExpert () : base()
	{
		name = "Russian Expert";
		key = "MissionRussianExpert";
		difficulty = 2;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-flags-soviet";
		
		maxHealthPercentage = new float[] { 1.5f, 2f, 3f };
		if (maxHealthPercentage.Length != maxLevel) {
			Debug.LogError ("Damage limit array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override string GetDescription ()
	{
		string desc = Localization.instance.Get ("MissionRussianExpertDesc");
		desc = desc.Replace ("[xxx]", (maxHealthPercentage [levelAchieved] * 100).ToString ());
		
		return desc;
	}
	
	protected override void OnPlayerTakingDamage (float healthModifier)
	{
		if (levelData.playerObject.name.Contains ("PlayerRUS")) {
			base.OnPlayerTakingDamage (healthModifier);	
		}
	}
}
