/*
 * Counts mega-bomb uses from the StartMegaBomb message and broadcasts MissionAccomplished when the
 * count reaches the level's target. The count restarts at zero on each Enable. The equipped flag
 * read there only decides whether progress text or an equip prompt is shown, and OnStartMegaBomb
 * counts regardless of it.
 */
using UnityEngine;

[System.Serializable]
public class MotherOfBombs : Mission
{
	public int[] maxUsage;
	
	protected bool moabEquipped;
	protected int bombUsage;

	public MotherOfBombs () : base()
	{
		name = "Mother of All Bombs";
		key = "MissionMotherOfAllBombs";
		difficulty = 3;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-consumeable";
		
		maxUsage = new int[] { 3, 5, 10 };
		if (maxUsage.Length != maxLevel) {
			Debug.LogError ("Usage limit array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override void Enable ()
	{
		base.Enable ();
		
		// A consumablesEquipped value of 1 is what the bomb missions treat as the bomb being
		// selected.
		moabEquipped = (levelData.armoryData.consumablesEquipped == 1) ? true : false;
		bombUsage = 0;
		
		Messenger.AddListener<GameObject> ("StartMegaBomb", OnStartMegaBomb);
	}
	
	public override void Disable ()
	{
		base.Disable ();
		
		Messenger.RemoveListener<GameObject> ("StartMegaBomb", OnStartMegaBomb);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get ("MissionMotherOfAllBombsDesc");
	}
	
	public override string GetProgress ()
	{
		if (moabEquipped) {
			return bombUsage.ToString () + " out of " + maxUsage [levelAchieved].ToString () + " usage";
		} else {
			return "Please equip M.O.A.B. first";	
		}
	}
	
	protected virtual void OnStartMegaBomb (GameObject bombObj)
	{
		bombUsage++;
		if (bombUsage == maxUsage [levelAchieved]) {
			Messenger.Broadcast<Mission> ("MissionAccomplished", this);
		}
	}
}
