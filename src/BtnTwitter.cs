/*
 * Posts the last game's kills, waves, gold and localized rank as a status through
 * twitterController when logged in. Otherwise it shows the login. The game-over buttons are
 * disabled by broadcast first.
 */
using UnityEngine;

public class BtnTwitter : MonoBehaviour {
	private TwitterController twitterController;
	
	// Use this for initialization
	void Start () {
		twitterController=GameObject.FindGameObjectWithTag("PluginsController").GetComponent<TwitterController>();
	}
	void OnClick(){
		Messenger.Broadcast("OnDisableAllGameOverButton");
		// Initialized on every click, before the login check.
		twitterController.init();
		if(twitterController.isLoggedIn()){
			CurrentScore tempScore=GameObject.FindGameObjectWithTag("Score").GetComponent<CurrentScore>();
			PlayerRecords tempRank=GameObject.FindGameObjectWithTag("Saved Game").GetComponent<PlayerRecords>();
			string waves=""+tempScore.wave;
			string kills=""+tempScore.kills;
			string gold=""+tempScore.gold;
			int ranking=tempRank.playerRank;
			// playerRank counts from 1, so rank 1 reads rankKey[0].
			string rankName=Localization.instance.Get(tempRank.rankKey[ranking-1]);
			
			twitterController.postStatusUpdate("I achieved "+kills+" kills in "+waves+" wave , got "+gold+" gold & ranked "+rankName+" in sky beauty http://bit.ly/skybeauty @examplestudiogames");
		}
		else{
			twitterController.showLogin();
		}
	}
}
