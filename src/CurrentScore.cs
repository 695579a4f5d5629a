/*
 * Tracks one run's wave, gold, medals and usage counters, and broadcasts gold gains and wave
 * changes through Messenger.
 */
using UnityEngine;

public class CurrentScore : MonoBehaviour
{
	public int wave,gold,medals;
	
	//Extensive stats for FLURRY
	public int kills;
	public int missionsCompleted;
	
	public int useBombs,useFlare,useRepair;
	
	public int spawnEnemy,spawnCoins;
	
	public int selectedPilot,selectedControl,selectedMode;
	
	/// <summary>
	/// Leaves the selected pilot, control and mode untouched.
	/// </summary>
	public void ResetScore()
	{
		wave=0;
		gold=0;
		medals=0;
		kills=0;
		missionsCompleted=0;
		useBombs=0;
		useFlare=0;
		useRepair=0;
		spawnEnemy=0;
		spawnCoins=0;
	}
	public void UpdateGold(int addGold)
	{
		gold+=addGold;
		// A zero or negative change updates gold silently; only a gain broadcasts the new total.
		if(addGold>0)
			Messenger.Broadcast<int>("ReceiveGold",gold);
	}
	public void IncrementWave()
	{
		wave++;
		Messenger.Broadcast<int>("WaveChange",wave);
	}
	public void UpdateMedal(int newMedals)
	{
		medals+=newMedals;
	}
	public void IncrementMissionsCompleted()
	{
		missionsCompleted++;
	}
}
