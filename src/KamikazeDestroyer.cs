/*
 * Counts BossPartDie events whose object name contains BossKamikaze and broadcasts
 * MissionAccomplished when the count equals the target for levelAchieved. Enable resets the count
 * and subscribes the handler, and Disable unsubscribes it.
 */
using System;

[Serializable]
public class KamikazeDestroyer : Mission
{
	public int[] maxKills;
	protected int killCount;
	
	public KamikazeDestroyer ()
	{
		name = "Kamikaze Destroyer";
		key = "MissionKamikazeDestroyer";
		difficulty = 2;
		medalReward = 1;
		maxLevel = 3;
		
		iconFilename = "icon-misson-destroyer-j6m";
		
		maxKills = new int[3]{3, 5, 10};
		
		if (maxKills.Length != maxLevel)
		{
			UnityEngine.Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable ()
	{
		base.Enable();
		killCount = 0;
		Messenger.AddListener<UnityEngine.GameObject>("BossPartDie", OnBossPartDie);
	}
	
	public override void Disable ()
	{
		base.Disable();
		Messenger.RemoveListener<UnityEngine.GameObject>("BossPartDie", OnBossPartDie);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get("MissionKamikazeDestroyerDesc");
	}
	
	public override string GetProgress ()
	{
		return killCount.ToString() + " out of " + maxKills[levelAchieved].ToString() + " destroyed";
	}
	
	protected virtual void OnBossPartDie (UnityEngine.GameObject bossObj)
	{
		// Matches on a substring of the object's name, not on a component.
		if (bossObj.name.Contains("BossKamikaze")) {
			killCount++;
		}
		
		// Checked on every part death, matching or not, and fires when the count equals the
		// target.
		if (killCount == maxKills[levelAchieved])
		{
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
