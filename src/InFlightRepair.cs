/*
 * Counts field repairs reported by StartFieldRepair events after Enable and broadcasts
 * MissionAccomplished when the count equals the target for levelAchieved. Equipment is read once
 * at Enable and used only for the progress text. Subclasses can filter repairs by overriding
 * OnStartFieldRepair and calling the base method to count one.
 */
using System;

[Serializable]
public class InFlightRepair : Mission
{
	public int[] maxUsage;
	protected int repairUsage;
	protected bool fieldRepairEquipped;
	
	public InFlightRepair ()
	{
		name = "In-Flight Repair";
		key = "MissionInFlightRepair";
		difficulty = 3;
		medalReward = 1;
		maxLevel = 3;
		
		iconFilename = "icon-misson-consumeable";
		
		maxUsage = new int[3]{5, 10, 20};
		
		if (maxUsage.Length != maxLevel)
		{
			UnityEngine.Debug.LogError("Usage limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable ()
	{
		base.Enable();
		// Consumable value 2 is the one treated as the field repair item.
		fieldRepairEquipped = (levelData.armoryData.consumablesEquipped == 2) ? true : false;
		repairUsage = 0;
		Messenger.AddListener("StartFieldRepair", OnStartFieldRepair);
	}
	
	public override void Disable ()
	{
		base.Disable();
		Messenger.RemoveListener("StartFieldRepair", OnStartFieldRepair);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get("MissionInFlightRepairDesc");
	}
	
	public override string GetProgress ()
	{
		if (fieldRepairEquipped) {
			return repairUsage.ToString() + " out of " + maxUsage[levelAchieved].ToString() + " usage";
		} else {
			return "Please equip Emergency Repair";
		}
	}
	
	protected virtual void OnStartFieldRepair ()
	{
		repairUsage++;
		
		// Fires once, on the repair that reaches the target exactly, such as the 5th repair at
		// level 0.
		if (repairUsage == maxUsage[levelAchieved])
		{
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
