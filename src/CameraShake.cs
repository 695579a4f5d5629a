/*
 * Shakes this object's rotation through iTween, optionally after a delay, and vibrates the device
 * when the saved vibration option is on; nothing happens while shakeEnabled is false.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	
	public bool shakeEnabled;
	
	private LevelInfo levelData;
	private Vector3 originPosition;
	
	void Start () {
		levelData = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelInfo>();
		// Captured once at Start, so ResetPosition returns the object to where it began, not to
		// where it was when a shake started.
		originPosition = transform.position;
	}
	
	public void Shake(float magnitude, float time){
		if(shakeEnabled){
			iTween.ShakeRotation(gameObject, 
				iTween.Hash(
					"x", magnitude, "y", magnitude, "z", magnitude, "time", time,
					"ignoretimescale", false,
					"oncomplete", "ResetPosition"
				)
			);	
			if(levelData.optionsData.optionVibrate)
				Handheld.Vibrate();
		}
	}
	
	public void Shake(float magnitude, float time, float delay){
		if(shakeEnabled){
			iTween.ShakeRotation(gameObject, 
				iTween.Hash(
					"x", magnitude, "y", magnitude, "z", magnitude, "time", time,
					"delay", delay,
					"ignoretimescale", false,
					"oncomplete", "ResetPosition"
				)
			);	
			if(levelData.optionsData.optionVibrate)
				Handheld.Vibrate();
		}
	}
	
	private void ResetPosition(){
		transform.position = originPosition;
	}
}
