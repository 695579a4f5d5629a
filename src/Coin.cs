/*
 * Adds gold on player contact, scaled by wave: goldValue 10 in wave 3 gives round(10 × 1.2) = 12.
 */
using UnityEngine;

public class Coin : Reward
{
    public int goldValue;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
			//coins increase with levelstages
           levelData.scoreData.UpdateGold(Mathf.RoundToInt(goldValue * (1.0f + (levelData.scoreData.wave - 1) / 10.0f)));
		   AudioController.Play("Coins");
           Destroy(this.gameObject);
        }
    }
}
