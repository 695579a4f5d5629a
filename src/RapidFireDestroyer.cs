/*
 * Restricts the base Destroyer kill mission to runs with armory item slot 4 equipped. Kills and
 * progress text come from the base class only when the flag sampled in Enable is set; otherwise
 * the kill is dropped and an equip prompt is shown.
 */
using UnityEngine;

[System.Serializable]
public class RapidFireDestroyer : Destroyer
{
	protected bool rapidFireEquipped;
	
	public RapidFireDestroyer () : base()
	{
		name = "Spray and Pray";
		key = "MissionSprayAndPray";
		difficulty = 3;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-upgrade";
		
		// Indexed by levelAchieved, so there is one entry per level.
		maxKills = new int[] { 10, 20, 30 };
		if (maxKills.Length != maxLevel) {
			Debug.LogError ("Killing limit array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override void Enable ()
	{
		base.Enable ();
		rapidFireEquipped = levelData.armoryData.itemEquipped [4];
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get ("MissionSprayAndPrayDesc");
	}
	public override string GetProgress ()
	{
		if (rapidFireEquipped) {
			return base.GetProgress ();	
		} else {
			return "Please equip Rapid Fire upgrade";	
		}
	}
	
	protected override void OnEnemyDie (GameObject enemyObj)
	{
		if (rapidFireEquipped) {
			base.OnEnemyDie (enemyObj);
		}
	}
}
