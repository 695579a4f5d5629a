/*
 * Counts MissileShotDown messages from zero at each Enable and broadcasts MissionAccomplished when
 * the count reaches the target for levelAchieved (3, 5 or 10). The controller then disables the
 * mission and raises levelAchieved, and it may enable the mission again later with a fresh count.
 */
using UnityEngine;

[System.Serializable]
public class MissileSeeker : Mission
{
	public int[] maxKills;
	
	protected int killCount;
	
	public MissileSeeker () : base()
	{
		name = "Missile Seeker";
		key = "MissionMissileSeeker";
		difficulty = 2;
		medalReward = 3;
		maxLevel = 3;
		iconFilename = "icon-misson-destroyer-auger";
		
		maxKills = new int[] { 3, 5, 10 };
		if (maxKills.Length != maxLevel) {
			Debug.LogError ("Killing limit array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override void Enable ()
	{
		base.Enable ();
		
		killCount = 0;
		Messenger.AddListener ("MissileShotDown", OnMissileShotDown);
	}
	
	public override void Disable ()
	{
		base.Disable ();
		Messenger.RemoveListener ("MissileShotDown", OnMissileShotDown);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get ("MissionMissileSeekerDesc");
	}
	
	public override string GetProgress ()
	{
		return killCount.ToString () + " out of " + maxKills [levelAchieved].ToString () + " missiles";
	}
	
	protected virtual void OnMissileShotDown ()
	{
		killCount++;
		// Checked with ==, so the broadcast happens on the exact shot that reaches the target.
		if (killCount == maxKills [levelAchieved]) {
			Messenger.Broadcast<Mission> ("MissionAccomplished", this);
		}
	}
}
