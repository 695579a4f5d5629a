/*
 * Broadcasts PauseButtonPress with false to resume play. Enabling the button shows its background,
 * and presses swap that background's sprite.
 */
using UnityEngine;

public class BtnResume : MonoBehaviour {
	public GameObject backgroundImage;
	
	void OnEnable(){
		backgroundImage.active=true;
	}
	
	void OnClick(){
		Messenger.Broadcast<bool>("PauseButtonPress",false);
	}
	
	private void OnPress(bool isDown){
		if(isDown){
			backgroundImage.GetComponent<UISprite>().spriteName="button_resume_down";
		}
		else{
			backgroundImage.GetComponent<UISprite>().spriteName="button_resume_up";
		}
		backgroundImage.transform.localScale=new Vector3(48,48,1);
	}
}
