/*
 * Each frame casts a ray along the direction saved at Start and moves the line's end point. An
 * Enemy or Powerup hit sets it to the hit distance, a miss sets it to 60, and other hits leave it
 * unchanged.
 */
using UnityEngine;

public class Crosshair : MonoBehaviour { 	
	private LineRenderer line;
	private Vector3 forward;
	private Transform myTransform;
	private RaycastHit tempHit;

	void Start (){
		 line = GetComponent<LineRenderer>();		
		 forward = transform.forward;
		 myTransform = this.transform;
	}
	
	void Update () {		
		if(Physics.Raycast(myTransform.position, forward, out tempHit)) {
			if(tempHit.collider.tag == "Enemy" || tempHit.collider.tag == "Powerup") {
				line.SetPosition(1, new Vector3(0, 0, tempHit.distance - myTransform.position.z));
			}
		}
		else {
			line.SetPosition(1, new Vector3(0, 0, 60.0f));
		}
	}
}
