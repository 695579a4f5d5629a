/*
 * On click, looks up the plugin controller and the score object, reports the selected control and
 * mode to flurryController, then loads the Loading scene.
 */
using UnityEngine;

public class BtnGo : MonoBehaviour {
	private FlurryController flurryController;
	private CurrentScore scoreData;
	private void OnClick(){
		flurryController=GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
		scoreData = GameObject.FindGameObjectWithTag("Score").GetComponent<CurrentScore>();
		flurryController.ControlSelected(scoreData.selectedControl);
		flurryController.ModeSelected(scoreData.selectedMode);
		Application.LoadLevel("Loading");
	}
}
