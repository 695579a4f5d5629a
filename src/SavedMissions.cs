/*
 * Keeps the mission catalogue and the player's mission state on a Unity component. Awake builds
 * the list of mission objects and sums their maximum levels, then resets the state arrays to match
 * that list. The reset has to come after the build, because the array sizes come from the mission
 * count. ResetMissions is public, so it can be called again to clear progress while keeping the
 * catalogue.
 */
using UnityEngine;
using System.Collections;

public class SavedMissions : MonoBehaviour
{
	/// <summary>
	/// Foreach in InitializeMissions casts each element to Mission, so adding any other type here
	/// would throw there.
	/// </summary>
	public ArrayList missions;
	public int totalMissionLevels;

	public int[] currentMissions;
	public int[] missionsProgress;
	public bool[] completedMissions;
	
	void Awake ()
	{
      InitializeMissions();
      ResetMissions();
	}

   /// <summary>
   /// The order of the Add calls fixes each mission's position in the list.
   /// </summary>
   void InitializeMissions()
   {
      missions = new ArrayList();
      missions.Add(new Destroyer());
       missions.Add(new CF18Destroyer());
       missions.Add(new CF19Destroyer());
       missions.Add(new CF12Destroyer());
       missions.Add(new ZephyrDestroyer());
      missions.Add(new TimedDestroy());
      missions.Add(new WhoNeedsMoney());
      missions.Add(new NakedGun());
      missions.Add(new USSpecialist());
      missions.Add(new FRASpecialist());
      missions.Add(new GreedIsGood());
      missions.Add(new Survival());
      missions.Add(new CondorHunter());
      missions.Add(new Banzai());
       missions.Add(new KamikazeDestroyer());
      missions.Add(new Blinded());
      missions.Add(new LastStandDestroyer());
      missions.Add(new MotherOfBombs());
      missions.Add(new MOABSpecialist());
      missions.Add(new InFlightRepair());
      missions.Add(new EmergencyRepair());
      missions.Add(new CountermeasureLaunched());
      missions.Add(new CountermeasureSpecialist());
      missions.Add(new Avoidance());
      missions.Add(new RawFighter());
      missions.Add(new USExpert());
      missions.Add(new RUSSpecialist());
       missions.Add(new UKSpecialist());
      missions.Add(new PrecisionDestroyer());
      missions.Add(new SkyHoarder());
      missions.Add(new ExtraGunDestroyer());
       missions.Add(new RapidFireDestroyer());
       missions.Add(new CF18TimedDestroy());
      missions.Add(new CF19TimedDestroy());
       missions.Add(new CF12TimedDestroy());
       missions.Add(new ZephyrTimedDestroy());
       missions.Add(new MOABExpert());
       missions.Add(new BetterSafeThanSorry());
       missions.Add(new CountermeasureExpert());
       missions.Add(new UKExpert());
       missions.Add(new TurretBlaster());
       missions.Add(new CondorSniper());
       missions.Add(new PerfectBanzai());
       missions.Add(new MissileSeeker());
       missions.Add(new RegenerationExpert());

      // Sum of every mission's maxLevel; for example, two missions with maxLevel 3 and 5 give 8.
      totalMissionLevels = 0;
      foreach (Mission m in missions)
         totalMissionLevels += m.maxLevel;
   }

   public void ResetMissions()
   {
      int numMissions = missions.Count;

      // Any length other than three is replaced with three -1 slots; an array that already has
      // three slots keeps its values.
      if (currentMissions.Length != 3)
        currentMissions = new int[] {-1, -1, -1};

      // New arrays with one slot per mission wipe all progress and completion flags.
      missionsProgress = new int[numMissions];
      completedMissions = new bool[numMissions];
   }
}
