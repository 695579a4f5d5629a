/*
 * Restricts the base Destroyer kill mission to runs with armory item slot 1 equipped. Kills reach
 * the base class, and its progress text is shown, only when the flag read in Enable is set;
 * otherwise an equip prompt is returned.
 */
using UnityEngine;

[System.Serializable]
public class PrecisionDestroyer : Destroyer
{
	protected bool crosshairEquipped;

	public PrecisionDestroyer () : base()
	{
		name = "Precision Destroyer";
		key = "MissionPrecisionDestroyer";
		difficulty = 3;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-upgrade";
		
		maxKills = new int[] { 15, 30, 50 };
		if (maxKills.Length != maxLevel) {
			Debug.LogError ("Killing limit array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override void Enable ()
	{
		base.Enable ();
		// Read once after base.Enable, so later equipment changes are not seen.
		crosshairEquipped = levelData.armoryData.itemEquipped [1];
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get ("MissionPrecisionDestroyerDesc");
	}
	
	public override string GetProgress ()
	{
		if (crosshairEquipped) {
			return base.GetProgress ();	
		} else {
			return "Please equip Precision Sight first";	
		}
	}
	
	protected override void OnEnemyDie (GameObject enemyObj)
	{
		if (crosshairEquipped) {
			base.OnEnemyDie (enemyObj);
		}
	}
}
