/*
 * Tutorial pop-up that nearly freezes time and disables HUD buttons and, for control 0, the
 * joysticks; a tap restores them, advances the tutorial state, records its start time and hides
 * the pop-up.
 */
using UnityEngine;

public class TapToClose : MonoBehaviour {
	
	private GUIInterface guiData;
	
	void Awake () {
		guiData = transform.root.GetComponent<GUIInterface>();
		guiData.EnableButtons(false);
		Time.timeScale = 0.00001f;
	}
	
	void Start() {
		if(guiData.levelData.scoreData.selectedControl == 0){
			guiData.joystickLeft.active = false;
			guiData.joystickRight.active = false;
		}
	}
	
	void OnClick () {
		if(guiData.levelData.scoreData.selectedControl == 0){
			guiData.joystickLeft.active = true;
			guiData.joystickRight.active = true;
		}
		LevelInfo.Tutorial.tutorialState++;
		LevelInfo.Tutorial.startTime = Time.time;
		guiData.EnableButtons(true);
		gameObject.SetActiveRecursively(false);
		Time.timeScale = 1;
	}
}
