/*
 * Counts flare launches reported by StartFlare events after Enable and broadcasts
 * MissionAccomplished when the count reaches the target for levelAchieved. Whether a flare is
 * equipped is read from the armory data once at Enable and changes only the progress text;
 * launches are counted either way.
 */
using System;

[Serializable]
public class CountermeasureLaunched : Mission
{
	public int[] maxUsage;
	protected bool flareEquipped;
	protected int flareUsage;
	
	public CountermeasureLaunched ()
	{
		name = "Countermeasure Launcher";
		key = "MissionCountermeasureLaunched";
		difficulty = 3;
		medalReward = 1;
		maxLevel = 3;
		
		iconFilename = "icon-misson-consumeable";
		
		maxUsage = new int[3]{10, 20, 30};
		
		if (maxUsage.Length != maxLevel)
		{
			UnityEngine.Debug.LogError("Usage limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable ()
	{
		base.Enable();
		// Consumable value 3 is the one this mission treats as the flare. It is read once, so
		// equipment changes made after Enable are not seen.
		flareEquipped = (levelData.armoryData.consumablesEquipped == 3) ? true : false;
		flareUsage = 0;
		Messenger.AddListener<UnityEngine.GameObject>("StartFlare", OnStartFlare);
	}
	
	public override void Disable ()
	{
		base.Disable();
		Messenger.RemoveListener<UnityEngine.GameObject>("StartFlare", OnStartFlare);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get("MissionCountermeasureLaunchedDesc");
	}
	
	public override string GetProgress ()
	{
		if (flareEquipped) {
			return flareUsage.ToString() + " out of " + maxUsage[levelAchieved].ToString() + " usage";
		} else {
			return "Please equip Flare";
		}
	}
	
	protected virtual void OnStartFlare (UnityEngine.GameObject bombObj)
	{
		flareUsage++;
		
		// Because the test is equality, the broadcast fires once, on the launch that reaches the
		// target, such as the 10th launch at level 0.
		if (flareUsage == maxUsage[levelAchieved])
		{
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
