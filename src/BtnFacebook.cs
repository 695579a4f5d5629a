/*
 * Shares the last game's kills, waves, gold and localized rank through facebookController when its
 * session is valid. Otherwise it asks to log in with publish and game-activity permissions. The
 * game-over buttons are disabled by broadcast first.
 */
using UnityEngine;

public class BtnFacebook : MonoBehaviour {
	private FacebookController facebookController;
	private string facebookAppId="YOUR_FACEBOOK_APP_ID";
	// Use this for initialization
	void Start () {
		facebookController=GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FacebookController>();
	}
	void OnClick(){
		// This broadcast runs on both branches, before login or posting.
		Messenger.Broadcast("OnDisableAllGameOverButton");
		facebookController.init();
		if(facebookController.isSessionValid()){
			CurrentScore tempScore=GameObject.FindGameObjectWithTag("Score").GetComponent<CurrentScore>();
			PlayerRecords tempRank=GameObject.FindGameObjectWithTag("Saved Game").GetComponent<PlayerRecords>();
			string waves=""+tempScore.wave;
			string kills=""+tempScore.kills;
			string gold=""+tempScore.gold;
			int ranking=tempRank.playerRank;
			// Ranks count from one: a playerRank of 3 reads rankKey[2], so a rank of 0 would fall
			// outside the array.
			string rankName=Localization.instance.Get(tempRank.rankKey[ranking-1]);
			
			facebookController.showPostMessageDialogWithOptions(
				"http://itunes.com/apps/sky-beauty",
				"Sky Beauty Example Studio",
				"http://studio.example/images/skybeauty.png",
				"I just achieved "+kills+" kills, in "+waves+" wave, got "+gold+" gold, and ranked "+rankName+" in Sky Beauty"
			);
		}
		else{
			string[] permissions=new string[]{"publish_actions","user_games_activity"};
			facebookController.loginWithRequestedPermissions(permissions);
		}
	}
}
