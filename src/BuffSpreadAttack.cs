/*
 * Player contact starts spread attack with lifeSpan, plays a sound and destroys the pickup.
 */
using UnityEngine;

public class BuffSpreadAttack : Reward
{
	public float lifeSpan = 30.0f;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player") {
			other.GetComponent<Player>().StartSpreadAttack(lifeSpan);
			AudioController.Play("Powerup Spread");
			Destroy(this.gameObject);
		}
	}
}
