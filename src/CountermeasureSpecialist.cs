/*
 * Counts enemy bullets that explode while a flare is active. StartFlare opens the window,
 * StopFlare closes it, and each EnemyBulletExplode inside the window adds to a count that persists
 * across flares. Reaching the target for levelAchieved broadcasts MissionAccomplished. Enable
 * resets the state and subscribes all three handlers, and Disable removes them.
 */
using System;

[Serializable]
public class CountermeasureSpecialist : Mission
{
	public int[] maxBullet;
	protected bool flareEquipped;
	protected bool flareStarted;
	protected int bulletExploded;
	
	public CountermeasureSpecialist ()
	{
		name = "Flare Specialist";
		key = "MissionFlareSpecialist";
		difficulty = 3;
		medalReward = 2;
		maxLevel = 3;
		
		iconFilename = "icon-misson-consumeable";
		
		maxBullet = new int[3]{20, 35, 50};
		
		if (maxBullet.Length != maxLevel)
		{
			UnityEngine.Debug.LogError("Kill limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable ()
	{
		base.Enable();
		// Read once per Enable; it affects only the progress text, not the counting.
		flareEquipped = (levelData.armoryData.consumablesEquipped == 3) ? true : false;
		flareStarted = false;
		bulletExploded = 0;
		Messenger.AddListener<UnityEngine.GameObject>("StartFlare", OnStartFlare);
		Messenger.AddListener("EnemyBulletExplode", OnEnemyBulletExplode);
		Messenger.AddListener("StopFlare", OnStopFlare);
	}
	
	public override void Disable ()
	{
		base.Disable();
		Messenger.RemoveListener<UnityEngine.GameObject>("StartFlare", OnStartFlare);
		Messenger.RemoveListener("EnemyBulletExplode", OnEnemyBulletExplode);
		Messenger.RemoveListener("StopFlare", OnStopFlare);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get("MissionFlareSpecialistDesc");
	}
	
	public override string GetProgress ()
	{
		if (flareEquipped) {
			return bulletExploded.ToString() + " out of " + maxBullet[levelAchieved].ToString() + " destroyed";
		} else {
			return "Please equip Flare";
		}
	}
	
	protected virtual void OnStartFlare (UnityEngine.GameObject bombObj)
	{
		// The flare object argument is ignored; only the active state matters.
		flareStarted = true;
	}
	
	protected virtual void OnEnemyBulletExplode ()
	{
		// Explosions outside a flare window are ignored.
		if (flareStarted) {
			bulletExploded++;
			// Fires once, on the bullet that reaches the target exactly, such as the 35th bullet
			// at level 1.
			if (bulletExploded == maxBullet[levelAchieved]) {
				Messenger.Broadcast<Mission>("MissionAccomplished", this);
			}
		}
	}
	
	protected virtual void OnStopFlare ()
	{
		flareStarted = false;
	}
}
