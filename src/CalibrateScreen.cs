/*
 * Stores the current sideways tilt as the calibration value in the level options and in the idle
 * player's default, reports it, then closes this screen and returns to the pause menu.
 */
using UnityEngine;

public class CalibrateScreen : MonoBehaviour {
	
	public GameObject pauseMenu;
	
	private FlurryController flurryController;
	
	void Start() {
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void OnClick(){
		LevelInfo levelInfo = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelInfo>();
		if(levelInfo){
			// Clamping keeps the value in [-0.75, -0.25], so a tilt of -0.9 is saved as -0.75.
			levelInfo.optionsData.calibration = Mathf.Clamp(Input.acceleration.x, -0.75f, -0.25f);
			Player.Idle.defaultY = levelInfo.optionsData.calibration;
			flurryController.CalibrationClicked(levelInfo.optionsData.calibration);
			pauseMenu.SetActiveRecursively(true);
			gameObject.SetActiveRecursively(false);
		} else {
			Debug.LogError("Cannot find game controller. Please check if you are in the right Game scene.");
		}
	}
}
