/*
 * Reuses Destroyer's kill counting, but only when a particular armory item is equipped, which is
 * checked once at Enable. Without that item, kills are dropped and the progress text asks the
 * player to equip the gun.
 */
using System;

[Serializable]
public class ExtraGunDestroyer : Destroyer
{
	protected bool extraGunEquipped;
	
	public ExtraGunDestroyer ()
	{
		name = "Three Pronged Attack";
		key = "MissionThreeProngedAttack";
		difficulty = 3;
		medalReward = 1;
		maxLevel = 3;
		
		iconFilename = "icon-misson-upgrade";
		
		maxKills = new int[3]{10, 20, 30};
		
		if (maxKills.Length != maxLevel)
		{
			UnityEngine.Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable ()
	{
		base.Enable();
		// Armory item index 3 is the one checked. By this point base.Enable has already reset the
		// counter and subscribed OnEnemyDie.
		extraGunEquipped = levelData.armoryData.itemEquipped[3];
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get("MissionThreeProngedAttackDesc");
	}
	
	public override string GetProgress ()
	{
		if (extraGunEquipped) {
			return base.GetProgress();
		} else {
			return "Please equip Additional Machine Gun";
		}
	}
	
	protected override void OnEnemyDie (UnityEngine.GameObject enemyObj)
	{
		if (extraGunEquipped) {
			base.OnEnemyDie(enemyObj);
		}
	}
}
