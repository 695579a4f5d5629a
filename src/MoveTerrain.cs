/*
 * Moves this object along world -z at 5 units per second. It destroys the object once z passes
 * below minus half the magnitude of its base island's bounds, taken at Start.
 */
using UnityEngine;

public class MoveTerrain : MonoBehaviour {
	
	public GameObject baseIsland;
	
	private Transform myTransform;
	private Bounds baseBounds;
	
	void Start(){
		myTransform=transform;
		baseBounds=baseIsland.renderer.bounds;
	}
	
	void FixedUpdate(){
		myTransform.Translate(0,0,-5*Time.deltaTime,Space.World);
		if(myTransform.position.z<-(baseBounds.max.magnitude/2)){
			Destroy(gameObject);
		}
	}
}
