/*
 * Opens the calibration screen and hides every object under this button's parent, this button
 * included. Presses swap the background sprite.
 */
using UnityEngine;

public class BtnCalibrate : MonoBehaviour {
	public GameObject calibrateScreen;
	public GameObject backgroundImage;
	
	void OnEnable(){
		backgroundImage.active=true;
	}
	
	void OnClick(){
		calibrateScreen.SetActiveRecursively(true);
		// GetComponentsInChildren also returns the parent itself, so the whole group is
		// deactivated.
		foreach (Transform child in transform.parent.GetComponentsInChildren<Transform>()) {
        	child.gameObject.active=false;
   		}
	}
	
	private void OnPress(bool isDown){
		if(isDown){
			backgroundImage.GetComponent<UISprite>().spriteName="press_down";
		}
		else{
			backgroundImage.GetComponent<UISprite>().spriteName="press_up";
		}
		backgroundImage.transform.localScale=new Vector3(68.5f,27.5f,1);
	}
}
