/*
 * Reuses the base class's flare handlers and counters to count bullets destroyed by flares, but
 * also clears the count when a flare stops, so the per-level target must be reached within a
 * single flare.
 */
using System;

[Serializable]
public class CountermeasureExpert : CountermeasureSpecialist
{
	public CountermeasureExpert ()
	{
		name = "Flare Expert";
		key = "MissionFlareExpert";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 3;
		
		iconFilename = "icon-misson-consumeable";
		
		maxBullet = new int[3]{20, 35, 50};
		
		if (maxBullet.Length != maxLevel)
		{
			UnityEngine.Debug.LogError("Kill limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get("MissionFlareExpertDesc");
	}
	
	public override string GetProgress ()
	{
		if (flareEquipped) {
			return "Destroy at least " + maxBullet[levelAchieved].ToString() + " bullets";
		} else {
			return "Please equip Flare";
		}
	}
	
	/// <summary>
	/// The base keeps the count across flares; here it is zeroed too, so 15 bullets in one flare
	/// followed by 10 in the next never reach a target of 20.
	/// </summary>
	protected override void OnStopFlare ()
	{
		flareStarted = false;
		bulletExploded = 0;
	}
}
