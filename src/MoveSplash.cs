/*
 * Slides this object along world -z at 10 units per second on each physics step.
 */
using UnityEngine;

public class MoveSplash : MonoBehaviour {
	
	
	private Transform myTransform;
	
	void Start(){
		myTransform = transform;
	}
	
	void FixedUpdate(){
		myTransform.Translate(0,0,-10*Time.deltaTime,Space.World);
	}
}
