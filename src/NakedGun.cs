/*
 * Counts wave changes survived with nothing equipped. Each WaveChange message adds one only while
 * all six armory item slots are off and no consumable is selected, and the mission is accomplished
 * when the count equals the level's wave target. The equipment check reads the shared armory data
 * on every call rather than caching it, so equipment changes take effect at once.
 */
using UnityEngine;

[System.Serializable]
public class NakedGun : Mission
{
	public int[] maxWaves;
	
	protected ArmoryStatus armoryData;
	protected int waveNum;
	
	public NakedGun () : base()
	{
		name = "Naked Gun";
		key = "MissionNakedGun";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-survival";
		
		maxWaves = new int[] { 3, 4, 5 };
		if (maxWaves.Length != maxLevel) {
			Debug.LogError ("Waves array size must be the same as the maximum level defined in the class");	
		}
	}
	
	public override void Enable ()
	{
		base.Enable ();
		
		armoryData = levelData.armoryData;
		// Starting at -1 means the first WaveChange brings the count to 0, so it takes maxWaves +
		// 1 qualifying messages; at level 0, four of them reach 3. The clamp in GetProgress shows
		// the initial -1 as 0.
		waveNum = -1; //count to zero
		
		Messenger.AddListener<int> ("WaveChange", OnWaveChange);
	}
	
	public override void Disable ()
	{
		base.Disable ();
		
		Messenger.RemoveListener<int> ("WaveChange", OnWaveChange);
	}
	
	public override string GetDescription ()
	{
		return Localization.instance.Get ("MissionNakedGunDesc");
	}
	
	public override string GetProgress ()
	{
		if (!armoryData.itemEquipped [0] &&
		    !armoryData.itemEquipped [1] &&
		    !armoryData.itemEquipped [2] &&
		    !armoryData.itemEquipped [3] &&
		    !armoryData.itemEquipped [4] &&
		    !armoryData.itemEquipped [5] &&
		    (armoryData.consumablesEquipped == 0)) {
			return Mathf.Clamp (waveNum, 0, maxWaves [levelAchieved]) + " out of " + maxWaves [levelAchieved].ToString () + " waves";
		} else {
			return "Please remove all equipments";	
		}
	}
	
	protected virtual void OnWaveChange (int newWave)
	{
		if (!armoryData.itemEquipped [0] &&
		    !armoryData.itemEquipped [1] &&
		    !armoryData.itemEquipped [2] &&
		    !armoryData.itemEquipped [3] &&
		    !armoryData.itemEquipped [4] &&
		    !armoryData.itemEquipped [5] &&
		    (armoryData.consumablesEquipped == 0)) {
			waveNum++;
		}
		
		if (waveNum == maxWaves [levelAchieved]) {
			Messenger.Broadcast<Mission> ("MissionAccomplished", this);
		}
	}
}
