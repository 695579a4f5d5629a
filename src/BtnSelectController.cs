/*
 * Records the chosen control scheme in the score object: joypad 0, basic 1, advanced 2. Deselect
 * calls are ignored, and clicks are forwarded to relateToControlButton.
 */
using UnityEngine;

public class BtnSelectController : MonoBehaviour {
	public GameObject relateToControlButton;
	private CurrentScore scoreData;
	
	// Use this for initialization
	void Awake () {
		scoreData= GameObject.FindGameObjectWithTag("Score").GetComponent<CurrentScore>();
	}
	
	void OnJoypadSelected(bool selected){
		if(selected){
			scoreData.selectedControl=0;
		}
	}
	
	void OnBasicSelected(bool selected){
		if(selected){
			scoreData.selectedControl=1;
		}
	}
	
	void OnAdvancedSelected(bool selected){
		if(selected){
			scoreData.selectedControl=2;
		}
	}
	
	void OnClick(){
		// SendMessage invokes OnClick on the scripts of that object.
		relateToControlButton.SendMessage("OnClick");
	}
}
