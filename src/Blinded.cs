/*
 * Counts deaths of bosses that have a BossArado component. Enable resets the count and subscribes
 * to BossDie, and Disable unsubscribes. When the count equals the current level's kill target, the
 * mission broadcasts MissionAccomplished.
 */
using System;
using UnityEngine;

[Serializable]
public class Blinded : Mission
{
	public int[] maxKills;
	protected int killCount;
	
	public Blinded(){
		name = "Blinded";
		key = "MissionBlinded";
		difficulty = 2;
		medalReward = 1;
		maxLevel = 2;
		iconFilename = "icon-misson-destroyer-auger";

		// Level 0 needs one such boss kill and level 1 needs two.
		maxKills = new int[]{1, 2};
		
		if(maxKills.Length!=maxLevel){
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable ()
	{
		base.Enable ();
		killCount = 0;
		Messenger.AddListener<GameObject>("BossDie", OnBossDie);
	}
	
	public override void Disable ()
	{
		base.Disable ();
		Messenger.RemoveListener<GameObject>("BossDie", OnBossDie);
	}

	public override  string GetDescription()
	{
		return Localization.instance.Get("MissionBlindedDesc");
	}

	public override string GetProgress(){
		return killCount.ToString()+ " of "+maxKills[levelAchieved].ToString()+" kills";
	}

	protected virtual void OnBossDie(GameObject bossObj){
		if(bossObj.GetComponent<BossArado>()){
			killCount++;
		}
		// This check runs on every boss death, whether or not that boss was counted.
		if(killCount==maxKills[levelAchieved]){
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
