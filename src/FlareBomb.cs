/*
 * Expanding flare that broadcasts StartFlare, grows and fades out over two seconds, and explodes
 * any bullet it touches.
 */
using UnityEngine;

public class FlareBomb : MonoBehaviour { // Attach to prefab
	
	void Start () {
		Messenger.Broadcast<GameObject>("StartFlare", this.gameObject);
		iTween.ScaleBy(this.gameObject, new Vector3(750, 750, 750), 2f);
		// When the fade completes, iTween calls DestroyFlare by name on this object, which
		// broadcasts StopFlare and destroys the flare.
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeInExpo,
			"oncomplete", "DestroyFlare"));
		
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if(other.tag == "EnemyBullet") {
			// Only enemy bullets send this extra broadcast before exploding.
			Messenger.Broadcast("EnemyBulletExplode");
			other.GetComponent<Bullet>().Explode();
		}
		else if(other.tag == "PlayerBullet") {
			other.GetComponent<Bullet>().Explode();
		}
	}
	
	private void DestroyFlare ()
	{
		Messenger.Broadcast("StopFlare");
		Destroy(this.gameObject);
	}
	
	
}
