/*
 * Holds lifetime player totals and three parallel rank tables, where one index gives a rank's
 * display name, key and medal threshold.
 */
using UnityEngine;

public class PlayerRecords:MonoBehaviour
{
	public int playerRank;
	//Ranks are: 
	//Airman,Airman First Class,Sergeant,Master Sergeant,Commander
	//Lieutenant,Captain,Major,Colonel,General,
	//One-Who-Has-No-Life
	public string[] rankName=new string[]{"Airman","Airman First Class","Sergeant","Master Sergeant","Commander","Lieutenant","Captain","Major","Colonel","General","One-Who-Has-No-Life"};
	public string[] rankKey=new string[]{"RankAirman","RankAirmanFirstClass","RankSergeant","RankMasterSergeant","RankCommander","RankLieutenant","RankCaptain","RankMajor","RankColonel","RankGeneral","RankNerd"};
	/// <summary>
	/// Thresholds rise in the same order as rankName; entry 4, Commander, lists 30 and entry 5,
	/// Lieutenant, lists 55.
	/// </summary>
	public int[] requiredMedals=new int[]{0,3,8,15,30,55,100,120,160,200,220};
	
	public int totalGold,totalMedals;
	public int highestWave,totalKills,totalMissionsCompleted,numGamePlayed;
	public float waveRatio,secondsPlayed;
	public int totalWave;
}
