/*
 * Tracks boss encounters. A BossSpawn carrying a KamikazeController starts a watch, any
 * PlayerTakingDamage during the watch marks the player as hit, and a BossRemove for a kamikaze
 * boss while unhit counts as survived. With maxKamikaze at 1 and a single level, one clean
 * kamikaze encounter accomplishes the mission. A non-kamikaze spawn ends the watch but leaves
 * isHit as it was.
 */
using UnityEngine;

[System.Serializable]
public class PerfectBanzai : Mission
{
	public int maxKamikaze;
	
	protected bool isHit;
	protected bool startCounting;
	protected int surviveCount;
	
	public PerfectBanzai () : base()
	{
		name = "Perfect Banzai!";
		key = "MissionPerfectBanzai";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 1;
		iconFilename = "icon-misson-destroyer-j6m";
		
		maxKamikaze = 1;
	}
	
	public override void Enable ()
	{
		base.Enable ();
		
		surviveCount = 0;
		startCounting = false;
		isHit = false;
		
		Messenger.AddListener<GameObject> ("BossRemove", OnBossRemove);
		Messenger.AddListener<GameObject> ("BossSpawn", OnBossSpawn);
		Messenger.AddListener<float> ("PlayerTakingDamage", OnPlayerTakingDamage);
	}
	
	public override void Disable ()
	{
		base.Disable ();
		
		Messenger.RemoveListener<GameObject> ("BossRemove", OnBossRemove);
		Messenger.RemoveListener<GameObject> ("BossSpawn", OnBossSpawn);
		Messenger.RemoveListener<float> ("PlayerTakingDamage", OnPlayerTakingDamage);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get ("MissionPerfectBanzaiDesc");
	}
	
	public override string GetProgress ()
	{
		if (startCounting && !isHit) {
			return "Keep going! Don't get hit";	
		} else {
			return "Try another Kamikaze attack";	
		}
	}
	
	protected virtual void OnBossRemove (GameObject bossObj)
	{
		// BossRemove arrives for every boss, so the component check keeps other bosses from
		// counting.
		if (!isHit && bossObj.GetComponent<KamikazeController> ()) {
			surviveCount++;
		}
		
		if (surviveCount == maxKamikaze) {
			Messenger.Broadcast<Mission> ("MissionAccomplished", this);
		}
	}
	
	protected virtual void OnBossSpawn (GameObject bossObj)
	{
		if (bossObj.GetComponent<KamikazeController> ()) {
			startCounting = true;
			isHit = false; // maybe the player got hurt before the boss appeared
		} else {
			startCounting = false;
		}
	}
	
	protected virtual void OnPlayerTakingDamage (float damage)
	{
		if (startCounting) {
			// Damage taken outside a kamikaze watch is ignored.
			isHit = true;
		}
	}
}
