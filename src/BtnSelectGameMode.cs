/*
 * Handles the game mode choice on the loadout screen. Each selection stores selectedMode 0, 1 or 2
 * in the score object, highlights its label yellow and sets the localized description key. It also
 * shows or hides the Go button by whether that mode is unlocked.
 */
using UnityEngine;

public class BtnSelectGameMode : MonoBehaviour {
	public UILabel notificationText;
	public GameObject btnGo;
	public UILabel lblClassic;
	public UILabel lblAction;
	public UILabel lblHyper;
	
	private CurrentScore scoreData;
	private PlayerRecords recordsData;
	private ArmoryStatus armoryData;
	private UILanguage notificationTranslation;
	
	void Awake(){
		GameObject savedGame= GameObject.FindGameObjectWithTag("Saved Game");
		GameObject score = GameObject.FindGameObjectWithTag("Score");
		scoreData= score.GetComponent<CurrentScore>();
		recordsData= savedGame.GetComponent<PlayerRecords>();
		armoryData=savedGame.GetComponent<ArmoryStatus>();
		notificationTranslation =notificationText.GetComponent<UILanguage>();
	}
	
	void OnClassicSelected(bool selected){
		if(selected){
			scoreData.selectedMode=0;
			lblClassic.color=Color.yellow;
		}
		else{
			lblClassic.color=Color.white;
		}

		// Unlike the other two handlers, this one also runs these lines on deselect, so it sets
		// the classic description and enables Go either way.
		notificationTranslation.key="LoadoutClassicDesc";
		notificationTranslation.RefreshWidget();
		btnGo.SetActiveRecursively(true);
	}
	
	void OnFPSSelected(bool selected){
		if(selected){
			scoreData.selectedMode=1;
			lblAction.color=Color.yellow;
			// Action mode needs itemBought slot 6; without it, Go is hidden and the locked
			// description is shown.
			if(!armoryData.itemBought[6]){
				notificationTranslation.key="LoadoutActionCamDesc2";
				notificationTranslation.RefreshWidget();
				btnGo.SetActiveRecursively(false);
			}
			else{
				notificationTranslation.key="LoadoutActionCamDesc1";
				notificationTranslation.RefreshWidget();
				btnGo.SetActiveRecursively(true);
			}
		}
		else{
			lblAction.color=Color.white;
		}
	}
	
	void OnHyperSelected(bool selected){
		if(selected){
			scoreData.selectedMode=2;
			lblHyper.color=Color.yellow;
			// Hyper mode needs rank 5 or higher: rank 4 keeps Go hidden, and rank 5 enables it.
			if(recordsData.playerRank<5){
				notificationTranslation.key="LoadoutHyperDesc2";
				notificationTranslation.RefreshWidget();
				btnGo.SetActiveRecursively(false);
			}
			else{
				notificationTranslation.key="LoadoutHyperDesc1";
				notificationTranslation.RefreshWidget();
				btnGo.SetActiveRecursively(true);
			}
		}
		else{
			lblHyper.color=Color.white;
		}
	}
}
