/*
 * Asks for a pause by broadcasting PauseButtonPress with true, but only while levelData reports
 * the game as unpaused. Presses swap the button sprite.
 */
using UnityEngine;

public class BtnPause : MonoBehaviour {
	
	private LevelInfo levelData;
	// Use this for initialization
	void Awake(){
		levelData = transform.root.GetComponent<GUIInterface>().levelData;
	}
	
	void OnClick(){
		if(!levelData.isPaused){
			Messenger.Broadcast<bool>("PauseButtonPress",true);
		}
	}
	
	private void OnPress(bool isDown){
		if(isDown){
			gameObject.GetComponent<UISprite>().spriteName="button_pause_down.png";
		}
		else{
			gameObject.GetComponent<UISprite>().spriteName="button_pause_up.png";
		}
	}
}
