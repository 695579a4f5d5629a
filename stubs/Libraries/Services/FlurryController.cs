// Stand-in for the Flurry analytics service wrapper: each event is printed with its arguments
// and nothing is sent anywhere.
using UnityEngine;

public class FlurryController : MonoBehaviour
{
	static void Report(string name, params object[] args) { Debug.Log("Flurry " + name + "(" + string.Join(", ", args) + ")"); }

	public void EndEnemyIntelEvent() { Report("EndEnemyIntelEvent"); }
	public void EndGalleryEvent() { Report("EndGalleryEvent"); }
	public void EndHangarArmoryEvent() { Report("EndHangarArmoryEvent"); }
	public void EndHangarMissionsEvent() { Report("EndHangarMissionsEvent"); }
	public void EndLoadingEvent() { Report("EndLoadingEvent"); }
	public void EndPilotProfileEvent() { Report("EndPilotProfileEvent"); }
	public void EndPlaneProfileEvent() { Report("EndPlaneProfileEvent"); }
	public void EndRecordsEvent() { Report("EndRecordsEvent"); }
	public void FentazaWebsiteClicked() { Report("FentazaWebsiteClicked"); }
	public void StartEnemyIntelEvent() { Report("StartEnemyIntelEvent"); }
	public void StartGalleryEvent() { Report("StartGalleryEvent"); }
	public void StartHangarArmoryEvent() { Report("StartHangarArmoryEvent"); }
	public void StartHangarMissionsEvent() { Report("StartHangarMissionsEvent"); }
	public void StartLoadingEvent() { Report("StartLoadingEvent"); }
	public void StartPilotProfileEvent() { Report("StartPilotProfileEvent"); }
	public void StartPlaneProfileEvent() { Report("StartPlaneProfileEvent"); }
	public void StartRecordsEvent() { Report("StartRecordsEvent"); }
	public void BuyItem(string item) { Report("BuyItem", item); }
	public void EquipItem(string item) { Report("EquipItem", item); }
	public void UnequipItem(string item) { Report("UnequipItem", item); }
	public void UseItem(string item) { Report("UseItem", item); }
	public void UseItem(string item, int amount) { Report("UseItem", item, amount); }
	public void ControlSelected(int value) { Report("ControlSelected", value); }
	public void HighestWavePerGame(int value) { Report("HighestWavePerGame", value); }
	public void InvertControl(int value) { Report("InvertControl", value); }
	public void KillsPerGame(int value) { Report("KillsPerGame", value); }
	public void MissionsCompletedPerGame(int value) { Report("MissionsCompletedPerGame", value); }
	public void ModeSelected(int value) { Report("ModeSelected", value); }
	public void MusicOnOff(int value) { Report("MusicOnOff", value); }
	public void PilotSelected(int value) { Report("PilotSelected", value); }
	public void PlayerDied(int value) { Report("PlayerDied", value); }
	public void SkipTutorialClicked(int value) { Report("SkipTutorialClicked", value); }
	public void SoundOnOffClicked(int value) { Report("SoundOnOffClicked", value); }
	public void TotalGoldPerGame(int value) { Report("TotalGoldPerGame", value); }
	public void TotalMedalsPerGame(int value) { Report("TotalMedalsPerGame", value); }
	public void VibrationClicked(int value) { Report("VibrationClicked", value); }
	public void CalibrationClicked(float calibration) { Report("CalibrationClicked", calibration); }
}
