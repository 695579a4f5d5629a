/*
 * Tracks gold earned since Enable. It records the score's gold at Enable as a baseline and shows
 * the difference in the progress text. On each ReceiveGold event it broadcasts MissionAccomplished
 * when the event's value minus the baseline meets the target for levelAchieved.
 */
using System;

[Serializable]
public class GreedIsGood : Mission
{
	public int[] maxGold;
	protected int startGold;
	
	public GreedIsGood ()
	{
		name = "Greed Is Good";
		key = "MissionGreedIsGood";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		
		iconFilename = "icon-misson-gold";
		
		maxGold = new int[3]{500, 1000, 2000};
		
		if (maxGold.Length != maxLevel)
		{
			UnityEngine.Debug.LogError("Gold limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable ()
	{
		base.Enable();
		// This baseline is used both for the progress text and for the completion check.
		startGold = levelData.scoreData.gold;
		Messenger.AddListener<int>("ReceiveGold", OnReceiveGold);
	}
	
	public override void Disable ()
	{
		base.Disable();
		Messenger.RemoveListener<int>("ReceiveGold", OnReceiveGold);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get("MissionGreedIsGoodDesc");
	}
	
	public override string GetProgress ()
	{
		return (levelData.scoreData.gold - startGold).ToString() + " out of " + maxGold[levelAchieved].ToString() + " gold";
	}
	
	protected virtual void OnReceiveGold (int newGold)
	{
		// The test is "at least", not equality, so overshooting still counts: with a baseline of
		// 200 at level 0, a value of 700 succeeds. Every qualifying event broadcasts again.
		if (newGold - startGold >= maxGold[levelAchieved]) {
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
