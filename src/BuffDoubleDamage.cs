/*
 * On contact with a Player-tagged collider, starts the player's double damage with lifeSpan, plays
 * a sound, then destroys itself.
 */
using UnityEngine;

public class BuffDoubleDamage : Reward
{
    public float lifeSpan = 30.0f;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<Player>().StartDoubleDamage(lifeSpan);
			AudioController.Play("Powerup Double");
            Destroy(this.gameObject);
        }
    }
}
