/*
 * Sums health regained through regeneration and accomplishes the mission once the sum reaches a
 * multiple of the player's starting health. Enable caches the starting health, the regain rate and
 * whether armory slot 0 is equipped, so later changes to these are not seen until the next Enable.
 */
using UnityEngine;

[System.Serializable]
public class RegenerationExpert : Mission
{
	public float[] maxHealthPercentage;
	
	protected float originHealth;
	protected float regainHealthRate;
	protected float regeneration;
	protected bool canRegenerate;
	
	public RegenerationExpert () : base()
	{
		name = "Regeneration Expert";
		key = "MissionRegenerationExpert";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 3;
		iconFilename = "icon-misson-upgrade";
		
		maxHealthPercentage = new float[] { 1f, 1.5f, 2f };
		if (maxHealthPercentage.Length != maxLevel) {
			Debug.LogError ("Regeneration limit array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override void Enable ()
	{
		base.Enable ();
		
		regeneration = 0;
		originHealth = levelData.playerData.originHealth;
		regainHealthRate = levelData.playerData.regainHealthRate;
		canRegenerate = levelData.armoryData.itemEquipped [0];
		
		Messenger.AddListener<float> ("PlayerGainHealth", OnPlayerGainHealth);
	}
	
	public override void Disable ()
	{
		base.Disable ();
		
		Messenger.RemoveListener<float> ("PlayerGainHealth", OnPlayerGainHealth);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get ("MissionRegenerationExpertDesc");
	}
	
	public override string GetProgress ()
	{
		if (canRegenerate) {
			return (regeneration / originHealth).ToString ("P1") + " out of " + (maxHealthPercentage [levelAchieved]).ToString ("P0") + " health";	
		} else {
			return "Please equip Regenerating Steel";	
		}
	}
	
	protected virtual void OnPlayerGainHealth (float healthModifier)
	{
		// Only a gain exactly equal to originHealth × regainHealthRate × 0.1 is counted, which
		// screens out other heals. For 100 health and a rate of 0.5, only gains of 5 count.
		if (canRegenerate && healthModifier.Equals (originHealth * regainHealthRate * 0.1f)) {
			regeneration += healthModifier;
		}
		
		// At level 0 the target is 1 × originHealth, so 100 must be regained for 100 starting
		// health.
		if (regeneration >= (maxHealthPercentage [levelAchieved] * originHealth)) {
			Messenger.Broadcast<Mission> ("MissionAccomplished", this);
		}
	}
}
