/*
 * Two missions driven by boss events from Messenger. CondorHunter counts BossDie events whose
 * object carries a BossHorton component and broadcasts MissionAccomplished when the count reaches
 * the target for levelAchieved. CondorSniper records when a BossHorton spawns and broadcasts when
 * that boss dies within the per-level time limit. Each must be enabled before the events arrive,
 * because Enable resets its state and subscribes the handlers, and Disable unsubscribes them.
 * Every per-level array is indexed by levelAchieved.
 */
using System;

[Serializable]
public class CondorHunter : Mission
{
	public int[] maxKills;
	protected int killCount;
	
	public CondorHunter ()
	{
		name = "Condor Hunter";
		key = "MissionCondorHunter";
		difficulty = 2;
		medalReward = 1;
		maxLevel = 2;
		
		iconFilename = "icon-misson-destroyer-condor";
		
		// Indexed by levelAchieved: level 0 needs one kill and level 1 needs two.
		maxKills = new int[2]{1, 2};
		
		// A mismatch only logs an error and construction still completes, so indexing later with a
		// levelAchieved past the array's end would throw.
		if (maxKills.Length != maxLevel)
		{
			UnityEngine.Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable ()
	{
		base.Enable();
		// Reset on every Enable, so progress never carries over from an earlier activation.
		killCount = 0;
		Messenger.AddListener<UnityEngine.GameObject>("BossDie", OnBossDie);
	}
	
	public override void Disable ()
	{
		base.Disable();
		Messenger.RemoveListener<UnityEngine.GameObject>("BossDie", OnBossDie);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get("MissionCondorHunterDesc");
	}
	
	public override string GetProgress ()
	{
		return killCount.ToString() + " out of " + maxKills[levelAchieved].ToString() + " destroyed";
	}
	
	protected virtual void OnBossDie (UnityEngine.GameObject bossObj)
	{
		if (bossObj.GetComponent<BossHorton>()) {
			killCount++;
		}
		
		// This equality test runs on every BossDie, including deaths of bosses that are not
		// BossHorton, and it matches once the count equals the target exactly.
		if (killCount == maxKills[levelAchieved])
		{
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
[Serializable]
public class CondorSniper : Mission
{
	public float[] maxTime;
	protected float startTime;
	
	public CondorSniper ()
	{
		name = "Condor Sniper";
		key = "MissionCondorSniper";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 3;
		
		iconFilename = "icon-misson-destroyer-condor";
		
		// Seconds allowed at each level, shrinking from 45 at level 0 to 15 at level 2.
		maxTime = new float[3]{45.0f, 30.0f, 15.0f};
	}
	
	public override void Enable ()
	{
		base.Enable();
		// Zero marks that no BossHorton has spawned yet, and both GetProgress and OnBossDie test
		// for it.
		startTime = 0;
		Messenger.AddListener<UnityEngine.GameObject>("BossSpawn", OnBossSpawn);
		Messenger.AddListener<UnityEngine.GameObject>("BossDie", OnBossDie);
	}
	
	public override void Disable ()
	{
		base.Disable();
		Messenger.RemoveListener<UnityEngine.GameObject>("BossSpawn", OnBossSpawn);
		Messenger.RemoveListener<UnityEngine.GameObject>("BossDie", OnBossDie);
	}
	
	public override string GetDescription ()
	{
		var str = Localization.instance.Get("MissionCondorSniperDesc");
		str = str.Replace("[xxx]", maxTime[levelAchieved].ToString());
		
		return str;
	}
	
	public override string GetProgress ()
	{
		var time = 0.0f;
		// Before a spawn the full limit is shown. After a spawn the value is the limit minus the
		// elapsed time, floored at 0: with a limit of 30 and a spawn at time 100, at time 112 this
		// returns "18.0s left".
		if (startTime == 0) {
			time = maxTime[levelAchieved];
		} else {
			UnityEngine.Debug.Log(maxTime[levelAchieved] - (UnityEngine.Time.time - startTime));
			if (maxTime[levelAchieved] - (UnityEngine.Time.time - startTime) < 0) {
				time = 0;
			} else {
				time = maxTime[levelAchieved] - (UnityEngine.Time.time - startTime);
			}
		}
		// The N1 format gives one decimal place.
		return time.ToString("N1") + "s left";
	}
	
	protected virtual void OnBossSpawn (UnityEngine.GameObject bossObj)
	{
		var bossHorton = bossObj.GetComponent<BossHorton>();
		if (bossHorton) {
			// Each BossHorton spawn restarts the clock.
			startTime = UnityEngine.Time.time;
		}
	}
	
	protected virtual void OnBossDie (UnityEngine.GameObject bossObj)
	{
		var bossHorton = bossObj.GetComponent<BossHorton>();
		if (bossHorton) {
			// The test is strictly less than, so a kill at exactly the limit does not count. With
			// a limit of 30, a spawn at 100 and a death at 125, the elapsed time is 25 and the
			// mission succeeds.
			if ((startTime != 0) && (UnityEngine.Time.time - startTime < maxTime[levelAchieved])) {
				Messenger.Broadcast<Mission>("MissionAccomplished", this);
			}
		}
	}
}
