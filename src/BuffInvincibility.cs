/*
 * On contact with a Player-tagged collider, starts the player's invincibility with lifeSpan, plays
 * a sound, then destroys itself.
 */
using UnityEngine;

public class BuffInvincibility : Reward
{
    public float lifeSpan = 30.0f;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<Player>().StartInvincibility(lifeSpan);
			AudioController.Play("Powerup Shield");
            Destroy(this.gameObject);
        }
    }
}
