/*
 * Builds tables of localization keys for the archives screen, holding a name key and a description
 * key for each pilot, plane and enemy. The tables are parallel, so one index picks the matching
 * name and description.
 */
using UnityEngine;

public class DataArchives : MonoBehaviour 
{
	public GameObject root, savedGame;
	public string[] pilotKey;
	public string[] planeName;
	public string[] enemyName;
	public string[] pilotDesc;
	public string[] planeDesc;
	public string[] enemyDesc;

	/// <summary>
	/// Looks up the saved-game object in Awake, before any Start runs.
	/// </summary>
	private void Awake()
	{
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}

	private void Start()
	{
		// Start replaces whatever the inspector assigned to these arrays, so other components
		// should read them only after this Start has run.
		pilotKey = new string[5];
		planeName = new string[5];
		enemyName = new string[7];

		pilotDesc = new string[6];
		planeDesc = new string[6];
		enemyDesc = new string[7];

		// Initialize reference
		pilotKey[0] = "ArchivesUSName";
		pilotKey[1] = "ArchivesRUSName";
		pilotKey[2] = "ArchivesUKName";
		pilotKey[3] = "ArchivesFRName";
		pilotKey[4] = "ArchivesIDName";

		// The description table has one more slot than the name table. Index 5 holds the key for
		// an unknown entry.
		pilotDesc[0] = "ArchivesUSDesc";
		pilotDesc[1] = "ArchivesRUSDesc";
		pilotDesc[2] = "ArchivesUKDesc";
		pilotDesc[3] = "ArchivesFRDesc";
		pilotDesc[4] = "ArchivesIDDesc";
		pilotDesc[5] = "ArchivesUnknownDesc";

		planeName[0] = "ArchivesUSPlaneName";
		planeName[1] = "ArchivesRUSPlaneName";
		planeName[2] = "ArchivesUKPlaneName";
		planeName[3] = "ArchivesFRPlaneName";
		planeName[4] = "ArchivesIDPlaneName";

		planeDesc[0] = "ArchivesUSPlaneDesc";
		planeDesc[1] = "ArchivesRUSPlaneDesc";
		planeDesc[2] = "ArchivesUKPlaneDesc";
		planeDesc[3] = "ArchivesFRPlaneDesc";
		planeDesc[4] = "ArchivesIDPlaneDesc";

		// Indices 4 to 6 hold the bosses in the order 3, 1, 2, so an index does not equal its boss
		// number.
		enemyName[0] = "ArchivesEnemy1Name";
		enemyName[1] = "ArchivesEnemy2Name";
		enemyName[2] = "ArchivesEnemy3Name";
		enemyName[3] = "ArchivesEnemy4Name";
		enemyName[4] = "ArchivesBoss3Name";
		enemyName[5] = "ArchivesBoss1Name";
		enemyName[6] = "ArchivesBoss2Name";

		enemyDesc[0] = "ArchivesEnemy1Desc";
		enemyDesc[1] = "ArchivesEnemy2Desc";
		enemyDesc[2] = "ArchivesEnemy3Desc";
		enemyDesc[3] = "ArchivesEnemy4Desc";
		enemyDesc[4] = "ArchivesBoss3Desc";
		enemyDesc[5] = "ArchivesBoss1Desc";
		enemyDesc[6] = "ArchivesBoss2Desc";
	}
}
