/*
 * Counts removed bosses that carry a KamikazeController. Enable zeroes the count and subscribes to
 * BossRemove, and Disable unsubscribes. When the count equals the current level's target, the
 * mission broadcasts MissionAccomplished.
 */
using System;
using UnityEngine;

[Serializable]
public class Banzai : Mission
{
	public int[] maxKamikaze;
	protected int surviveCount;

	public Banzai(){
		name = "Banzai!";
		key = "MissionBanzai";
		difficulty = 2;
		medalReward = 1;
		maxLevel = 2;
		iconFilename = "icon-misson-destroyer-j6m";

		// Targets per level: level 0 needs one kamikaze removal and level 1 needs two.
		maxKamikaze = new int[]{1, 2};
		
		if(maxKamikaze.Length!=maxLevel){
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable ()
	{
		base.Enable ();
		surviveCount = 0;
		Messenger.AddListener<GameObject>("BossRemove", OnBossRemove);
	}
	
	public override void Disable ()
	{
		base.Disable ();
		Messenger.RemoveListener<GameObject>("BossRemove", OnBossRemove);
	}

	public override  string GetDescription()
	{
		return Localization.instance.Get("MissionBanzaiDesc");
	}

	public override string GetProgress(){
		return surviveCount.ToString()+" kamikazes out of "+maxKamikaze[levelAchieved].ToString();
	}

	protected virtual void OnBossRemove(GameObject enemyObj){
		if(enemyObj.GetComponent<KamikazeController>()){
			surviveCount++;
		}
		// Every removal reaches this check, so a non-kamikaze removal re-tests an unchanged count.
		if(surviveCount==maxKamikaze[levelAchieved]){
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
