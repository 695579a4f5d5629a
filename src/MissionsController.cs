using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps up to three current mission slots, slot i holding a mission of difficulty i+1 when one is
/// available.
/// </summary>
public class MissionsController : MonoBehaviour
{
	private LevelInfo levelData;
	private SavedMissions savedMissions;
	/// <summary>
	/// Holds Mission objects, not indexes; missions in a slot are removed from it.
	/// </summary>
	private ArrayList availableMissions; // List of all unassigned, incomplete missions
	private int totalMissions;
    
	private void Awake ()
	{
		levelData = GetComponent<LevelInfo> ();
	}

	public void InitializeMissions ()
	{
		availableMissions = new ArrayList ();
		savedMissions = levelData.missionsData;
		totalMissions = savedMissions.missions.Count; // Get total number of available missions
		// Passing -1 fills or restores every slot rather than a single one.
		RandomizeMissions (-1); // Set all assigned missions randomly
	}
    
	private void OnEnable ()
	{
		Messenger.AddListener<Mission> ("MissionAccomplished", OnMissionAccomplished);
	}
	
	/// <summary>
	/// Removing a listener that was never added throws, so the failure is logged instead of
	/// stopping teardown.
	/// </summary>
	private void OnDisable ()
	{
		try {
			Messenger.RemoveListener<Mission> ("MissionAccomplished", OnMissionAccomplished);
		} catch (Messenger.ListenerException e) {
			Debug.Log ("Cannot remove some listeners.\n" + e.Message);
		}
	}
    
	/// <summary>
	/// Each accomplishment gives medalReward medals and 100 gold per medal, e.g. reward 3 gives 300
	/// gold.
	/// </summary>
	private void OnMissionAccomplished (Mission theMission)
	{
		// Disabling first unsubscribes the mission so it cannot broadcast again while being moved
		// to its next level.
		theMission.Disable ();
		levelData.scoreData.UpdateMedal (theMission.medalReward);
		levelData.scoreData.UpdateGold (theMission.medalReward * 100);
		levelData.scoreData.IncrementMissionsCompleted ();
		
		// Update mission achievement
		int achievedMissionIndex = savedMissions.missions.IndexOf (theMission);
		// Incremented before saving so the stored progress is the next level to play.
		theMission.levelAchieved++;
		savedMissions.missionsProgress [achievedMissionIndex] = theMission.levelAchieved;
		// A mission with levels left goes back into the pool; at maxLevel it is marked completed
		// for good.
		if (theMission.levelAchieved < theMission.maxLevel) {
			availableMissions.Add (theMission);
		} else {
			savedMissions.completedMissions [achievedMissionIndex] = true;
		}
		
		// Replace the accomplished mission's slot with a random mission
		for (int i=0; i<savedMissions.currentMissions.Length; i++) {
			if (savedMissions.currentMissions [i] == achievedMissionIndex) {
				// The slot must be -1 before RandomizeMissions, which refuses to overwrite an
				// occupied slot.
				savedMissions.currentMissions [i] = -1; // Reset current mission
				RandomizeMissions (i); // Set mission randomly
			}
		}
	}
    
	/// <summary>
	/// -1 rebuilds the pool and handles all slots; any other value refills only that slot.
	/// </summary>
	private void RandomizeMissions (int currentMissionIndex)
	{
		if (currentMissionIndex == -1) {
			for (int i=0; i<totalMissions; i++) {
				if (!savedMissions.completedMissions [i]) {
					availableMissions.Add (savedMissions.missions [i]);
				}
			}
			// Saved missions leave the pool first, so an empty slot cannot take a mission that a
			// later slot holds.
			for (int j=0; j<savedMissions.currentMissions.Length; j++) {
				if (savedMissions.currentMissions [j] != -1) {
					availableMissions.Remove (savedMissions.missions [savedMissions.currentMissions [j]]);
				}
			}
			// Once the pool is empty, the remaining empty slots stay at -1; saved slots are still
			// restored.
			for (int j=0; j<savedMissions.currentMissions.Length; j++) {
				if (availableMissions.Count == 0 && savedMissions.currentMissions [j] == -1) {
					Debug.Log ("There is no more available mission");
					continue;
				}
				
				if (savedMissions.currentMissions [j] == -1) {
					FillMission (j);
				} else {
					// A saved slot is restored with its stored progress; it left the pool above, so
					// it is not picked twice.
					PrepareMission (savedMissions.currentMissions [j]);
				}
			}
		} else {
			// Remove completed missions
			for (int k=0; k<totalMissions; k++) {
				if (savedMissions.completedMissions [k]) {
					availableMissions.Remove (savedMissions.missions [k]);
				}
			}
			if (availableMissions.Count == 0) {
				Debug.Log ("There is no more available mission");
				return;
			}
			if (savedMissions.currentMissions [currentMissionIndex] == -1) {
				FillMission (currentMissionIndex);
			} else {
				Debug.LogError ("Please remove current mission first before replacing it with the new one");	
			}
		}
	}
	
	/// <summary>
	/// Picks a mission of the slot's difficulty if any remain, otherwise any mission left in the
	/// pool.
	/// </summary>
	private void FillMission (int index)
	{
		bool missionFinished = false;
		ArrayList filteredMissions = null;
		
		switch (index) {
		case 0:
			filteredMissions = FilterMissions (1);
			break;
		case 1:
			filteredMissions = FilterMissions (2);
			break;
		case 2:
			filteredMissions = FilterMissions (3);
			break;
		default:
			Debug.LogError ("Wrong index, current missions have only 3 slots");
			break;
		}
		
		// A bad index leaves filteredMissions null and falls into the filtered branch.
		if (filteredMissions != null && filteredMissions.Count == 0) {
			missionFinished = true;	
		}
		
		if (missionFinished) { // Random remaining missions if there is no more specifically indexed missions
			// Random.Range with int bounds excludes the upper bound, so the index is always valid
			// for a non-empty pool.
			int newMissionIndex = Random.Range (0, availableMissions.Count);
			savedMissions.currentMissions [index] = savedMissions.missions.IndexOf (availableMissions [newMissionIndex]);
			PrepareMission(savedMissions.currentMissions [index]);
			availableMissions.RemoveAt (newMissionIndex);
		} else { // New mission available for specific index
			int newMissionIndex = Random.Range (0, filteredMissions.Count);
			savedMissions.currentMissions [index] = savedMissions.missions.IndexOf (filteredMissions [newMissionIndex]);
			Mission temp = PrepareMission (savedMissions.currentMissions[index]);
			availableMissions.Remove (temp);
		}
	}
	
	/// <summary>
	/// Returns a copy, so callers can remove from availableMissions without changing the result.
	/// </summary>
	private ArrayList FilterMissions (int difficulty)
	{
		// Removing from the clone keeps the foreach over availableMissions from failing on
		// modification.
		ArrayList tmpList = availableMissions.Clone () as ArrayList;
		foreach (Mission m in availableMissions) {
			if (m.difficulty != difficulty) {
				tmpList.Remove (m);	
			}
		}
		return tmpList;
	}
	
	/// <summary>
	/// Attaches level data and saved progress before Enable, since subclasses read both inside
	/// Enable.
	/// </summary>
	private Mission PrepareMission (int index)
	{
		Mission tmpMission = savedMissions.missions [index] as Mission;
		tmpMission.levelData = levelData;
		tmpMission.levelAchieved = savedMissions.missionsProgress [index];
		tmpMission.Enable ();
		return tmpMission;
	}
}
