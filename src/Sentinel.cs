/*
 * Accumulates damage taken from PlayerTakingDamage and broadcasts MissionAccomplished once it
 * reaches a multiple of the starting health cached in Enable (1.5, 2 or 3 by level). The
 * description and the progress text both show that multiple as a percentage.
 */
using UnityEngine;

[System.Serializable]
public class Sentinel : Mission
{
	public float[] maxHealthPercentage;
	
	protected float originHealth;
	protected float damageCount;
	
	public Sentinel () : base()
	{
		name = "Sentinel";
		key = "MissionSentinel";
		difficulty = 3;
		maxLevel = 3;
		
		maxHealthPercentage = new float[] { 1.5f, 2f, 3f };
		if (maxHealthPercentage.Length != maxLevel) {
			Debug.LogError ("Damage limit array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override void Enable ()
	{
		base.Enable ();
		
		damageCount = 0;
		originHealth = levelData.playerData.originHealth;
		
		Messenger.AddListener<float> ("PlayerTakingDamage", OnPlayerTakingDamage);
	}
	
	public override void Disable ()
	{
		base.Disable ();
		
		Messenger.RemoveListener<float> ("PlayerTakingDamage", OnPlayerTakingDamage);
	}
	
	public override string GetDescription ()
	{
		string desc = Localization.instance.Get ("MissionSentinelDesc");
		desc = desc.Replace ("[xxx]", (maxHealthPercentage [levelAchieved] * 100).ToString ());
		
		return desc;
	}
	
	public override string GetProgress ()
	{
		return (damageCount / originHealth).ToString ("P1") + " out of " + (maxHealthPercentage [levelAchieved]).ToString ("P0") + " damage taken";	
	}
	
	protected virtual void OnPlayerTakingDamage (float healthModifier)
	{
		// The value is negated before adding, so a change of -20 adds 20. For 200 starting health
		// at level 0, the goal is 300 accumulated.
		damageCount += -healthModifier;
		if (damageCount >= (maxHealthPercentage [levelAchieved] * originHealth)) {
			Messenger.Broadcast<Mission> ("MissionAccomplished", this);
		}
	}
}
