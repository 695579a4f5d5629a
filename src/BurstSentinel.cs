/*
 * A Sentinel variant that succeeds when the damage taken within a short window reaches a fraction
 * of originHealth. Level 0, for example, means 25% within 3 s.
 */
using System;
using UnityEngine;

[Serializable]
public class BurstSentinel : Sentinel
{

	public float[] maxTimer;
	protected float timer;
	
	public BurstSentinel(){
		name = "Burst Sentinel";
		key = "MissionBurstSentinel";
		difficulty = 3;
		maxLevel = 3;

		maxHealthPercentage = new float[]{0.25f ,0.5f, 0.75f};
		maxTimer = new float[]{3,5,5};

		if(maxHealthPercentage.Length!=maxLevel){
			Debug.LogError("Damage limit array size must be the same as the maximum level defined in the class");
		}
	}

	public override void Enable ()
	{
		base.Enable ();
		timer = 0;
	}
	
	public override  string GetDescription()
	{
		string desc = Localization.instance.Get("MissionBurstSentinelDesc");
		// Replaces the [xxx] placeholder in the localized text with the current level's window
		// length in seconds.
		desc = desc.Replace("[xxx]", maxTimer[levelAchieved].ToString());
		return desc;
	}

	protected override void OnPlayerTakingDamage (float healthModifier)
	{
		// A hit after the window has expired only opens a new window, and its own damage is not
		// counted. Later damage is added by negating healthModifier. With originHealth 100 at
		// level 0, hits of -10 and -15 inside 3 s reach 25 and finish the mission.
		if(Time.time - timer > maxTimer[levelAchieved]){
			timer = Time.time;
			damageCount = 0;
		}else{
			damageCount += -healthModifier;
			
			if(damageCount>= maxHealthPercentage[levelAchieved] * originHealth){
				Messenger.Broadcast<Mission>("MissionAccomplished", this);
			}
		}
	}
}
