/*
 * Reads the player's totals from PlayerRecords and SavedMissions on the saved-game object and
 * turns them into display strings. The missions string reads as "completed of total", for example
 * "3 of 12".
 */
using UnityEngine;

public class DataRecords : MonoBehaviour 
{
	public GameObject savedGame;

	// Records variables
	public string rankName, medal, gold, wave, kills, missionsDone;

	private void Awake()
	{
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}

	private void Start()
	{
		PlayerRecords r = savedGame.GetComponent<PlayerRecords>();
		// playerRank counts from 1, so rank 1 reads rankName[0]. A rank of 0 would index -1 and
		// throw.
		rankName = r.rankName[r.playerRank-1];
		medal = r.totalMedals.ToString();
		gold = r.totalGold.ToString();
		wave = r.highestWave.ToString();
		kills = r.totalKills.ToString();
		missionsDone = r.totalMissionsCompleted.ToString()
			+ " of " + savedGame.GetComponent<SavedMissions>().totalMissionLevels.ToString();
	}
}
