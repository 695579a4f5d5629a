/*
 * Ends the game from the pause menu. It reports the finished game's pilot, control, mode, wave,
 * gold, medals, kills, missions and item use to flurryController. It then stops all audio, resets
 * the score and loads the main menu scene.
 */
using UnityEngine;

public class BtnMainMenu : MonoBehaviour {
	public GameObject backgroundImage;
	private FlurryController flurryController;
	
	// Use this for initialization
	void Start () {
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	private void OnClick(){
		// Both objects are looked up on every click rather than cached.
		GameObject tempArmory= GameObject.FindGameObjectWithTag("Saved Game");
		GameObject tempScore = GameObject.FindGameObjectWithTag("Score");
		ArmoryStatus tempConsumable =tempArmory.GetComponent<ArmoryStatus>();
		CurrentScore tempItemsUsed = tempScore.GetComponent<CurrentScore>();
		
		flurryController.PilotSelected(tempItemsUsed.selectedPilot);
		flurryController.ControlSelected(tempItemsUsed.selectedControl);
		flurryController.ModeSelected(tempItemsUsed.selectedMode);
		flurryController.HighestWavePerGame(tempItemsUsed.wave);
		flurryController.TotalGoldPerGame(tempItemsUsed.gold);
		flurryController.TotalMedalsPerGame(tempItemsUsed.medals);
		flurryController.KillsPerGame(tempItemsUsed.kills);
		flurryController.MissionsCompletedPerGame(tempItemsUsed.missionsCompleted);
		
		// consumablesEquipped picks the use counter to report: 1 for bombs, 2 for repairs, 3 for
		// flares. Any other value reports no consumable.
		if (tempConsumable.consumablesEquipped==1)
		{
			flurryController.UseItem("M.O.A.B.", tempItemsUsed.useBombs);
		}
		else if (tempConsumable.consumablesEquipped==2)
		{
			flurryController.UseItem("Emergency Repair", tempItemsUsed.useRepair);
		}
		else if (tempConsumable.consumablesEquipped==3)
		{
			flurryController.UseItem("Countermeasure Flare", tempItemsUsed.useFlare);
		}
		
		// Each of the six itemEquipped slots, 0 to 5, that is set is reported once by name,
		// without a count.
		if (tempConsumable.itemEquipped[0])
		{	
			flurryController.UseItem("Regenerating Steel");
		}
		if (tempConsumable.itemEquipped[1])
		{	
			flurryController.UseItem("Precision Sight");
		}
		if (tempConsumable.itemEquipped[2])
		{	
			flurryController.UseItem("In-Flight Extractor");
		}
		if (tempConsumable.itemEquipped[3])
		{	
			flurryController.UseItem("Additional Machine Gun");
		}
		if (tempConsumable.itemEquipped[4])
		{	
			flurryController.UseItem("Rapid Fire Gun");
		}
		if (tempConsumable.itemEquipped[5])
		{	
			flurryController.UseItem("EZ-4 Laser Emitter");
		}
		
		// All of the reports above read tempItemsUsed before ResetScore is called on it.
		AudioController.StopAll();
		tempItemsUsed.ResetScore();
		Application.LoadLevel("InfiniteSkyMainMenu");
	}
	
	private void OnPress(bool isDown){
		if(isDown){
			backgroundImage.GetComponent<UISprite>().spriteName="button_resume_down";
		}
		else{
			backgroundImage.GetComponent<UISprite>().spriteName="button_resume_up";
		}
		// Press and release both reset the background to 48 by 48.
		backgroundImage.transform.localScale=new Vector3(48,48,1);
	}
}
