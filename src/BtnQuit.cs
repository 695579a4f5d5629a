/*
 * Broadcasts EndingGame on click. Presses swap its background sprite and reset that background to
 * 48 by 48.
 */
using UnityEngine;

public class BtnQuit : MonoBehaviour {
	public GameObject backgroundImage;
	
	void OnEnable(){
		backgroundImage.active=true;
	}
	
	void OnClick(){
		Messenger.Broadcast("EndingGame");
	}
	
	private void OnPress(bool isDown){
		if(isDown){
			backgroundImage.GetComponent<UISprite>().spriteName="button_quit_down";
		}
		else{
			backgroundImage.GetComponent<UISprite>().spriteName="button_quit_up";
		}
		backgroundImage.transform.localScale=new Vector3(48,48,1);
	}
}
