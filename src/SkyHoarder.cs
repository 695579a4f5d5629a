/*
 * Tracks gold gained during the mission while armory slot 2 is equipped. Enable snapshots the
 * run's gold total, and each ReceiveGold total is compared to that snapshot. The mission is
 * accomplished once the gain reaches the level's target of 500, 1000 or 2000.
 */
using UnityEngine;

[System.Serializable]
public class SkyHoarder : Mission
{
	public int[] maxGold;
	
	protected int goldCount;
	// The run's gold total when the mission was enabled.
	protected int goldAtEnable;
	protected bool magnetEquipped;
	
	public SkyHoarder () : base()
	{
		name = "Sky Hoarder";
		key = "MissionSkyHoarder";
		difficulty = 3;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-upgrade";
		
		maxGold = new int[] { 500, 1000, 2000 };
		if (maxGold.Length != maxLevel) {
			Debug.LogError ("Gold limit array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override void Enable ()
	{
		base.Enable ();
		
		goldCount = 0;
		goldAtEnable = levelData.scoreData.gold;
		magnetEquipped = levelData.armoryData.itemEquipped [2];
		
		Messenger.AddListener<int> ("ReceiveGold", OnReceiveGold);
	}
	
	public override void Disable ()
	{
		base.Disable ();
		
		Messenger.RemoveListener<int> ("ReceiveGold", OnReceiveGold);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get ("MissionSkyHoarderDesc");
	}
	
	public override string GetProgress ()
	{
		if (magnetEquipped) {
			return goldCount.ToString () + " out of " + maxGold [levelAchieved].ToString () + " gold";
		} else {
			return "Please equip In-Flight Extractor";
		}
	}
	
	/// <summary>
	/// ReceiveGold carries the run's new gold total, so the count is the gold gained since Enable.
	/// </summary>
	protected virtual void OnReceiveGold (int gold)
	{
		if (magnetEquipped) {
			// The count is computed from totals rather than summed, so gold from before Enable is
			// excluded. With 300 at Enable and a total of 850 received, the count is 550, which is
			// enough for level 0.
			goldCount = gold - goldAtEnable;
			if (goldCount >= maxGold[levelAchieved]) {
				Messenger.Broadcast<Mission> ("MissionAccomplished", this);
			}
		}
	}
}
