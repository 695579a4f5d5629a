/*
 * Floating text that fades to transparent over one second while drifting upward, then destroys
 * itself when the fade completes.
 */
using UnityEngine;

public class FadeText : MonoBehaviour {
	
	private Transform myTransform;
	
	void Start () {
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", 1f, "oncomplete", "DestroyObject"));
		myTransform = transform;
	}
	
	void Update(){
		myTransform.Translate(0f, Time.deltaTime/10f, 0f);
	}
	
	void DestroyObject(){
		Destroy(gameObject);	
	}
	
}
