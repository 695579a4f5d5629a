/*
 * Spins the object -5 degrees about z each physics step until isRunning is cleared, then
 * deactivates it.
 */
using UnityEngine;

public class RotateLoading : MonoBehaviour {
	
	public bool isRunning;
	
	void Start () {
		isRunning = true;
	}
	
	void FixedUpdate () {
		if(isRunning){
			transform.Rotate(0f, 0f, -5f);
		} else {
			gameObject.active = false;
		}
	}
}
