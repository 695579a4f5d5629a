/*
 * Counts enemy deaths that occur while a mega bomb is active, between the StartMegaBomb and
 * StopMegaBomb messages. It broadcasts MissionAccomplished once the count equals the target for
 * the current level. Enable resets the counters and subscribes to the three messages, and Disable,
 * which the controller calls on accomplishment, unsubscribes them. Kills keep accumulating across
 * bombs unless a subclass resets them.
 */
using UnityEngine;

[System.Serializable]
public class MOABSpecialist : Mission
{
	public int[] maxKill;
	
	protected bool moabEquipped;
	protected bool bombingStarted;
	protected int killCount;
	
	public MOABSpecialist () : base()
	{
		name = "M.O.A.B. Specialist";
		key = "MissionMOABSpecialist";
		difficulty = 3;
		medalReward = 2;
		maxLevel = 3;
		iconFilename = "icon-misson-consumeable";
		maxKill = new int[] { 5, 8, 10 };
		if (maxKill.Length != maxLevel) {
			Debug.LogError ("Kill limit array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override void Enable ()
	{
		base.Enable ();
		
		// A consumable slot value of 1 is read as the bomb being equipped. This only affects the
		// progress text, since OnEnemyDie does not check it.
		moabEquipped = (levelData.armoryData.consumablesEquipped == 1) ? true : false;
		bombingStarted = false;
		killCount = 0;
		
		Messenger.AddListener<GameObject> ("StartMegaBomb", OnStartMegaBomb);
		Messenger.AddListener<GameObject> ("EnemyDie", OnEnemyDie);
		Messenger.AddListener ("StopMegaBomb", OnStopMegaBomb);
	}
	
	public override void Disable ()
	{
		base.Disable ();
		
		Messenger.RemoveListener<GameObject> ("StartMegaBomb", OnStartMegaBomb);
		Messenger.RemoveListener<GameObject> ("EnemyDie", OnEnemyDie);
		Messenger.RemoveListener ("StopMegaBomb", OnStopMegaBomb);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get ("MissionMOABSpecialistDesc");
	}
	
	public override string GetProgress ()
	{
		if (moabEquipped) {
			return killCount.ToString () + " out of " + maxKill [levelAchieved].ToString () + " destroyed";
		} else {
			return "Please equip M.O.A.B. first";	
		}
	}
	
	protected virtual void OnStartMegaBomb (GameObject bombObj)
	{
		bombingStarted = true;	
	}
	
	protected virtual void OnEnemyDie (GameObject enemyObj)
	{
		if (bombingStarted) {
			killCount++;
			if (killCount == maxKill [levelAchieved]) {
				Messenger.Broadcast<Mission> ("MissionAccomplished", this);
			}
		}
	}
	
	protected virtual void OnStopMegaBomb ()
	{
		bombingStarted = false;	
	}
}
