/*
 * Harder variant of the MOAB kill mission. killCount is reset whenever a mega bomb stops, so the
 * per-level target (3, 4 or 5) must be reached within a single bombing.
 */
using UnityEngine;

[System.Serializable]
public class MOABExpert : MOABSpecialist
{
	public MOABExpert () : base()
	{
		name = "M.O.A.B. Expert";
		key = "MissionMOABExpert";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 3;
		iconFilename = "icon-misson-consumeable";
		maxKill = new int[] { 3, 4, 5 };
		if (maxKill.Length != maxLevel) {
			Debug.LogError ("Kill limit array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get ("MissionMOABExpertDesc");
	}
	
	public override string GetProgress ()
	{
		if (moabEquipped) {
			return "Destroy at least " + maxKill [levelAchieved].ToString () + " enemies";
		} else {
			return "Please equip M.O.A.B. first";	
		}
	}
	
	/// <summary>
	/// Replaces the base handler instead of extending it, so the count does not carry over from one
	/// bomb to the next.
	/// </summary>
	protected override void OnStopMegaBomb ()
	{
		bombingStarted = false;	
		killCount = 0;
	}
}
