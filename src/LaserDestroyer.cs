/*
 * Restricts the base Destroyer kill mission to runs with armory item slot 5 equipped. Kills are
 * forwarded to the base class, and its progress text is shown, only when the flag read in Enable
 * is set.
 */
using UnityEngine;

[System.Serializable]
public class LaserDestroyer : Destroyer
{
	protected bool laserEquipped;
	
	public LaserDestroyer () : base()
	{
		name = "Laser Destroyer";
		key = "MissionLaserDestroyer";
		difficulty = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-upgrade";
		
		maxKills = new int[] { 10, 20, 30 };
		if (maxKills.Length != maxLevel) {
			Debug.LogError ("Killing limit array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override void Enable ()
	{
		base.Enable ();
		// Sampled once here, after base.Enable, so equipping later has no effect until the next
		// Enable.
		laserEquipped = levelData.armoryData.itemEquipped [5];
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get ("MissionLaserDestroyerDesc");
	}
	public override string GetProgress ()
	{
		if (laserEquipped) {
			return base.GetProgress ();	
		} else {
			return "Please equip EZ-4 Laser Emitter";	
		}
	}
	
	protected override void OnEnemyDie (GameObject enemyObj)
	{
		if (laserEquipped) {
			base.OnEnemyDie (enemyObj);
		}
	}
}
