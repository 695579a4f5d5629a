/*
 * Stores game state through the ES2 save library, one file per field, and reads and writes five
 * data components on the same object. Awake sets the save location to File and caches those
 * components, so it has to run before any Save or Load call. Start loads every group, or writes
 * current values over the files when resetSaveGame is set. Save errors are only logged, never
 * thrown. A load leaves a component's in-scene values in place when its override flag is set or
 * when its files are missing.
 */
using UnityEngine;
using System;

public class SaveGameController : MonoBehaviour
{	
	/// <summary>
	/// When true, Start writes the components' current values to the files instead of loading them.
	/// </summary>
	public bool resetSaveGame;
	/// <summary>
	/// Each override flag makes the matching Load method skip reading, so that group keeps its
	/// in-scene values.
	/// </summary>
	public bool overrideMissions;
	public bool overridePlayerRecords;
	public bool overrideArmoryStatus;
	public bool overrideGameOptions;
	public bool overrideGallery;
	
	
	/// <summary>
	/// All five are cached in Awake from components on this same GameObject.
	/// </summary>
	private ArmoryStatus armoryStatus;
	private PlayerRecords playerRecords;
	private SavedOptions savedOptions;
	private SavedMissions savedMissions;
	private SavedGallery savedGallery;
	
	private void Awake()
	{
		// Set first so that every file name below is read and written as a file.
		ES2GlobalSettings.defaultSaveLocation = ES2.SaveLocation.File;
		
		armoryStatus = GetComponent<ArmoryStatus>();
		playerRecords = GetComponent<PlayerRecords>();
		savedOptions = GetComponent<SavedOptions>();
		savedMissions = GetComponent<SavedMissions>();
		savedGallery = GetComponent<SavedGallery>();
	}
	
	private void Start()
	{
		if (!resetSaveGame)
		{
			LoadGameOptions(); // Load game options from the very beginning, to make room for music, sound settings and etc
			LoadPlayerRecords();
			LoadArmoryStatus();
			LoadMissionRecords();
			LoadGallery();
		}
		else
		{
			SaveGameOptions();
			SavePlayerRecords();
			SaveArmoryStatus();
			SaveMissionRecords();
			SaveGallery();
		}
	}
	
	public void SaveGallery()
	{
		Debug.Log("Saving Gallery");
		
		try
		{
			// The whole array goes into a single file.
			ES2.Save(savedGallery.unlockedPhotos, "unlockedPhotos.sav");
		}
		catch (ES2Exception e)
		{
			Debug.LogWarning("Error saving gallery, no data is saved.\n" + e.Message);
		}
	}
	
	public void LoadGallery()
	{
		Debug.Log("Loading Gallery");
		
		try
		{
			// With no file, or with overrideGallery set, unlockedPhotos keeps the array it already
			// holds.
			if (!overrideGallery && ES2.Exists("unlockedPhotos.sav"))
			{
				savedGallery.unlockedPhotos = ES2.LoadArray<bool>("unlockedPhotos.sav");
			}
		}
		catch (ES2Exception)
		{
			// Only a warning is logged here. unlockedPhotos keeps the array it held before the
			// call.
			Debug.LogWarning("Error loading gallery. Resetting to default values...");
		}
	}
	
	public void SaveMissionRecords()
	{
		Debug.Log("Saving Mission Records");
		
		try
		{
			// The three arrays are saved one after another, so an error partway through can leave
			// some files updated and others not.
			ES2.Save(savedMissions.currentMissions, "currentMissions.sav");
			ES2.Save(savedMissions.missionsProgress, "missionsProgress.sav");
			ES2.Save(savedMissions.completedMissions, "completedMissions.sav");
		}
		catch (ES2Exception e)
		{
			Debug.LogWarning("Error saving mission records, no data is saved.\n" + e.Message);
		}
	}
	
	public void LoadMissionRecords()
	{
		Debug.Log("Loading Mission Records");
		if (!overrideMissions)
		{
			try
			{
				// All three files must exist. If any is missing, the throw below sends control to
				// the catch, which calls ResetMissions.
				if (ES2.Exists("currentMissions.sav") && ES2.Exists("missionsProgress.sav") && ES2.Exists("completedMissions.sav"))
				{	
					savedMissions.currentMissions = ES2.LoadArray<int>("currentMissions.sav");
					// Exactly three mission slots are expected. Any other count is replaced by
					// three slots marked -1.
					if (savedMissions.currentMissions.Length != 3) 
					{
						Debug.LogWarning("Error loading current missions. Resetting to default values...");
						savedMissions.currentMissions = new int[3]{-1, -1, -1};
					}
					
					savedMissions.missionsProgress = ES2.LoadArray<int>("missionsProgress.sav");
					// Progress follows the length of the current mission list. Array.Resize pads
					// with 0 or cuts extras, so 10 saved values against 12 missions gets two zeros
					// appended.
					if (savedMissions.missionsProgress.Length != savedMissions.missions.Count)
					{
						Debug.LogWarning("Mission progress list changed, adjusting size..");
						Array.Resize(ref savedMissions.missionsProgress, savedMissions.missions.Count);
					}
					
					savedMissions.completedMissions = ES2.LoadArray<bool>("completedMissions.sav");
					// Same rule as progress, except that padded entries are false.
					if (savedMissions.completedMissions.Length != savedMissions.missions.Count)
					{
						Debug.LogWarning("Completed missions list changed, adjusting size..");
						Array.Resize(ref savedMissions.completedMissions, savedMissions.missions.Count);
					}
				}
				else throw new ES2InvalidFilepathException();
			}
			catch (ES2Exception e)
			{
				Debug.LogWarning("Error loading mission records. Resetting to default values...\n" + e.Message);
				// Recovery is left to ResetMissions, even if some arrays were loaded before the
				// failure.
				savedMissions.ResetMissions();
			}
		}
	}
	
	public void SaveGameOptions()
	{
		Debug.Log("Saving Game Options");
		
		try
		{
			// Each option gets its own file, under the same names that LoadGameOptions checks for.
			ES2.Save(savedOptions.optionMusic, "optionMusic.sav");
			ES2.Save(savedOptions.optionSound, "optionSound.sav");
			ES2.Save(savedOptions.optionVibrate, "optionVibrate.sav");
			ES2.Save(savedOptions.calibration, "calibration.sav");
			ES2.Save(savedOptions.invertControl, "invertControl.sav");
			ES2.Save(savedOptions.skipTutorial, "skipTutorial.sav");
		}
		catch (ES2Exception e)
		{
			Debug.LogWarning("Error saving game options, no data is saved.\n" + e.Message);
		}
	}
	
	public void LoadGameOptions()
	{
		Debug.Log("Loading Game Options");
		
		// With overrideGameOptions set, nothing is read and the audio volumes are not touched here
		// either.
		if (!overrideGameOptions)
		{
			// Options are read only if all six files exist. Otherwise the component keeps its
			// current values.
			if (ES2.Exists("optionMusic.sav") && ES2.Exists("optionSound.sav") && ES2.Exists("optionVibrate.sav") && 
				ES2.Exists("calibration.sav") && ES2.Exists("invertControl.sav") && ES2.Exists("skipTutorial.sav"))
			{
				try
				{
					savedOptions.optionMusic = ES2.Load<bool>("optionMusic.sav");
					savedOptions.optionSound = ES2.Load<bool>("optionSound.sav");
					savedOptions.optionVibrate = ES2.Load<bool>("optionVibrate.sav");
					savedOptions.calibration = ES2.Load<float>("calibration.sav");
					savedOptions.invertControl = ES2.Load<bool>("invertControl.sav");
					savedOptions.skipTutorial = ES2.Load<bool>("skipTutorial.sav");
				}
				catch (ES2Exception e)
				{
					// A read error is only logged, so the other saves still load. Options read
					// before the failure keep their new values.
					Debug.LogWarning("Error loading game options.\n" + e.Message);
				}
			}
			else
			{
				// No values change here. The in-scene defaults stay and are still applied to audio
				// below.
				Debug.LogWarning("Error loading game options. Resetting to default values...");
			}
			
			// Update sound settings
			if (savedOptions.optionMusic)
			{
				// Volume is all or nothing: 1 when the option is on and 0 when it is off.
				AudioController.SetCategoryVolume("Music", 1.0f);
			}
			else
			{
				AudioController.SetCategoryVolume("Music", 0.0f);
			}
			if (savedOptions.optionSound)
			{
				AudioController.SetCategoryVolume("SoundFX", 1.0f);
			}
			else
			{
				AudioController.SetCategoryVolume("SoundFX", 0.0f);
			}
		}
	}
	
	public void SavePlayerRecords()
	{
		Debug.Log("Saving Player Records");
		
		try
		{
			// Each of the ten record fields gets its own file, matching the ten names that the
			// load side checks for.
			ES2.Save(playerRecords.playerRank, "playerRank.sav");
			ES2.Save(playerRecords.totalGold, "totalGold.sav");
			ES2.Save(playerRecords.totalMedals, "totalMedals.sav");
			ES2.Save(playerRecords.highestWave, "highestWave.sav");
			ES2.Save(playerRecords.waveRatio, "waveRatio.sav");
			ES2.Save(playerRecords.numGamePlayed, "numGamePlayed.sav");
			ES2.Save(playerRecords.secondsPlayed, "secondsPlayed.sav");
			ES2.Save(playerRecords.totalWave, "totalWave.sav");
			ES2.Save(playerRecords.totalKills, "totalKills.sav");
			ES2.Save(playerRecords.totalMissionsCompleted, "totalMissionsCompleted.sav");
		}
		catch (ES2Exception e)
		{
			Debug.LogWarning("Error saving player records, no data is saved.\n" + e.Message);
		}
	}
	
	public void LoadPlayerRecords()
	{
		Debug.Log("Loading Player Records");
		if (!overridePlayerRecords)
		{
			// All ten files must exist before any is read, so a partly written set is skipped as a
			// whole.
			if (ES2.Exists("playerRank.sav") && ES2.Exists("totalGold.sav") && ES2.Exists("totalMedals.sav") && ES2.Exists("highestWave.sav") &&
				ES2.Exists("numGamePlayed.sav") && ES2.Exists("waveRatio.sav") && ES2.Exists("secondsPlayed.sav") && ES2.Exists("totalWave.sav") &&
				ES2.Exists("totalKills.sav") && ES2.Exists("totalMissionsCompleted.sav"))
			{
				try
				{
					playerRecords.playerRank = ES2.Load<int>("playerRank.sav");
					playerRecords.totalGold = ES2.Load<int>("totalGold.sav");
					playerRecords.totalMedals = ES2.Load<int>("totalMedals.sav");
					playerRecords.highestWave = ES2.Load<int>("highestWave.sav");
					playerRecords.numGamePlayed = ES2.Load<int>("numGamePlayed.sav");
					playerRecords.waveRatio = ES2.Load<float>("waveRatio.sav");
					playerRecords.secondsPlayed = ES2.Load<float>("secondsPlayed.sav");
					playerRecords.totalWave = ES2.Load<int>("totalWave.sav");
					playerRecords.totalKills = ES2.Load<int>("totalKills.sav");
					playerRecords.totalMissionsCompleted = ES2.Load<int>("totalMissionsCompleted.sav");
				}
				catch (ES2Exception e)
				{
					// A read error is only logged, so the other saves still load. Fields loaded
					// before the failure keep their new values.
					Debug.LogWarning("Error loading player records.\n" + e.Message);
				}
			}
			else
			{
				// Records keep their in-scene values, because nothing is assigned on this path.
				Debug.LogWarning("Error loading player records. Resetting to default data...");
			}
		}
	}
	
	public void SaveArmoryStatus()
	{
		Debug.Log("Saving Armory");
		
		try
		{
			// Six armory files, matched by the existence check in LoadArmoryStatus.
			ES2.Save(armoryStatus.itemBought, "itemBought.sav");
			ES2.Save(armoryStatus.itemEquipped, "itemEquipped.sav");
			ES2.Save(armoryStatus.consumablesAmount, "consumablesAmount.sav");
			ES2.Save(armoryStatus.consumablesEquipped, "consumablesEquipped.sav");
			ES2.Save(armoryStatus.playerGold, "playerGold.sav");
			ES2.Save(armoryStatus.pilotUnlocked, "pilotUnlocked.sav");
		}
		catch (ES2Exception e)
		{
			Debug.LogWarning("Error saving armory, no data is saved.\n" + e.Message);
		}
	}
	
	public void LoadArmoryStatus()
	{
		Debug.Log("Loading Armory Status");
		if (!overrideArmoryStatus)
		{
			if (ES2.Exists("itemBought.sav") && ES2.Exists("itemEquipped.sav") &&
				ES2.Exists("consumablesAmount.sav") && ES2.Exists("consumablesEquipped.sav") &&
				ES2.Exists("playerGold.sav") && ES2.Exists("pilotUnlocked.sav"))
			{
				// Kept so that a failed load puts every default back.
				bool[] itemBought = armoryStatus.itemBought, itemEquipped = armoryStatus.itemEquipped, pilotUnlocked = armoryStatus.pilotUnlocked;
				int[] consumablesAmount = armoryStatus.consumablesAmount;
				int consumablesEquipped = armoryStatus.consumablesEquipped, playerGold = armoryStatus.playerGold;
				try
				{
					// If the loaded length of the array is less than its original value
					// Resize it
					int expectedLen = armoryStatus.itemBought.Length;
					armoryStatus.itemBought = ES2.LoadArray<bool>("itemBought.sav");
					// Only shorter arrays are padded, with the new slots set to false. A longer
					// saved array keeps its saved length. For example, 8 saved entries against 10
					// expected gives 10 entries, the last two false.
					if (armoryStatus.itemBought.Length < expectedLen) Array.Resize(ref armoryStatus.itemBought, expectedLen);
					
					expectedLen = armoryStatus.itemEquipped.Length;
					armoryStatus.itemEquipped = ES2.LoadArray<bool>("itemEquipped.sav");
					if (armoryStatus.itemEquipped.Length < expectedLen) Array.Resize(ref armoryStatus.itemEquipped, expectedLen);
					
					expectedLen = armoryStatus.consumablesAmount.Length;
					armoryStatus.consumablesAmount = ES2.LoadArray<int>("consumablesAmount.sav");
					// Same padding rule, with new slots set to 0.
					if (armoryStatus.consumablesAmount.Length < expectedLen) Array.Resize(ref armoryStatus.consumablesAmount, expectedLen);
					
					armoryStatus.consumablesEquipped = ES2.Load<int>("consumablesEquipped.sav");
					armoryStatus.playerGold = ES2.Load<int>("playerGold.sav");
					
					// pilotUnlocked keeps its saved length, with no resize, unlike the three
					// arrays above.
					armoryStatus.pilotUnlocked = ES2.LoadArray<bool>("pilotUnlocked.sav");
				}
				catch (ES2Exception e)
				{
					Debug.LogWarning("Error loading armory status, resetting to default values.\n" + e.Message);
					// Every armory field goes back to its value from before the load, so a failure
					// partway through leaves no mix of saved and default data.
					armoryStatus.itemBought = itemBought;
					armoryStatus.itemEquipped = itemEquipped;
					armoryStatus.consumablesAmount = consumablesAmount;
					armoryStatus.consumablesEquipped = consumablesEquipped;
					armoryStatus.playerGold = playerGold;
					armoryStatus.pilotUnlocked = pilotUnlocked;
				}
			}
			else
			{
				// The armory keeps its in-scene values when any of the six files is missing.
				Debug.LogWarning("No armory status detected! Resetting data to original..");
			}
		}
	}
}
