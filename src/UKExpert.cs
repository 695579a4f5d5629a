/*
 * Avoidance mission that counts only when the player object's name contains PlayerUK. For that
 * player, progress and damage handling defer to the Avoidance base, and the timer runs its own
 * check against maxSecs. For any other player, damage is ignored, the timer ends at once and
 * progress shows a prompt.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class UKExpert : Avoidance {

	public UKExpert()
	{
		name = "British Expert";
		key = "MissionBritishExpert";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 3;
		iconFilename = "icon-misson-flags-british";
		maxSecs = new float[]{ 30.0f, 45.0f, 60.0f };
    	// Logged, not thrown, so a size mismatch still builds the mission.
    	if (maxSecs.Length != maxLevel) Debug.LogError("Maximum seconds array size must be the same as the maximum level defined in the class");
	}
	
	/**
	 * Event Handlers
	 */
	 
	public override string GetDescription()
	{
		string desc = Localization.instance.Get("MissionBritishExpertDesc");
		desc = desc.Replace("[xxx]", maxSecs[levelAchieved].ToString());
		return desc;
	}
	
	public override string GetProgress()
	{
		if (levelData.playerObject.name.Contains("PlayerUK")) return base.GetProgress();
		else return "Please use Alicia Elizabeth Bell";
	}
	
	/// <summary>
	/// Checks every 0.25 seconds and keeps broadcasting on each check once the time is exceeded,
	/// for as long as the mission is enabled. With another player it yields nothing.
	/// </summary>
	protected override IEnumerable StartTimer()
	{
		if (levelData.playerObject.name.Contains("PlayerUK"))
		{
			while (enabled)
			{
				if (Time.time - timeStarted > maxSecs[levelAchieved])
				{
					Messenger.Broadcast<Mission>("MissionAccomplished", this);
				}
				yield return new CoroutineManager.WaitForSeconds(0.25f);
			}
		}
	}
	
	protected override void OnPlayerTakingDamage(float healthModifier)
	{
		// Damage taken by other players never reaches the base handler.
		if (levelData.playerObject.name.Contains("PlayerUK")) base.OnPlayerTakingDamage(healthModifier);
	}
}
