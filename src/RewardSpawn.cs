using System;
using UnityEngine;

/// <summary>
/// Serializable so its arrays and odds can be set on the owning component.
/// </summary>
[Serializable]
public class RewardSpawn
{
    public GameObject[] coins;
    public GameObject[] buffs;

    public int howManyCoins = 1;
    public float powerupProbability = 0.4f;

    private GameObject go;
    private LevelInfo levelData;

    private GameObject playerObj;
    private Player playerData;

    // If the go(top object) holds 'base' child, bodyBounds will be that object (basically using for spawning at background enemies)
    private Transform bodyBounds;

    /// <summary>
    /// bodyBounds is null when the target has no 'base' child, which changes where rewards appear.
    /// </summary>
    public void SpawnReward(GameObject target, LevelInfo gameController)
    {
        go = target;
        levelData = gameController;
        playerData = levelData.playerData;

        // Check if the top object has 'base' child
        bodyBounds = go.transform.FindChild("base");
        RandomizeSpawn();
    }

    private void RandomizeSpawn()
    {
        // At most one buff per call; with powerupProbability 0.4 about 40% of calls drop one.
        if (buffs.Length > 0 && UnityEngine.Random.value < powerupProbability)
        {
            // The int Range excludes its max, so any buffs index can be picked.
            int randomBuff = UnityEngine.Random.Range(0, buffs.Length);
            SpawnAReward(buffs[randomBuff]);
        }

        if (coins.Length > 0)
        {
            // Each coin is picked on its own, so duplicates are possible; every coin prefab needs
            // a Coin component.
            for (int i = 0; i < howManyCoins; i++)
            {
                int randomCoin = UnityEngine.Random.Range(0, coins.Length);
                SpawnAReward(coins[randomCoin]);
                // spawnCoins adds the unscaled goldValue, not the wave-boosted amount paid on
                // pickup.
                levelData.scoreData.spawnCoins += coins[randomCoin].GetComponent<Coin>().goldValue;
            }
        }
    }

    private void SpawnAReward(GameObject reward)
    {
        // The 'base' child must have a renderer for its bounds to be read.
        if (bodyBounds) // If the object has 'base', it will spawn the item within it's x,y,z boundaries
        {
            GameObject.Instantiate(reward, new Vector3(UnityEngine.Random.Range(bodyBounds.renderer.bounds.min.x, bodyBounds.renderer.bounds.max.x), 
				UnityEngine.Random.Range(bodyBounds.renderer.bounds.min.y, bodyBounds.renderer.bounds.max.y), 
				UnityEngine.Random.Range(bodyBounds.renderer.bounds.min.z, bodyBounds.renderer.bounds.max.z)), Quaternion.identity);
        }
        else if (playerData)
        {
			// Spread over the player's reachable area at the spawner's depth.
			GameObject.Instantiate(reward, new Vector3(UnityEngine.Random.Range(-playerData.movementLimit, playerData.movementLimit), 
				UnityEngine.Random.Range(-playerData.heightLimit, playerData.heightLimit),
				go.transform.position.z), Quaternion.identity);
			
		}
        else // Default: Spawning forward background enemies without 'base' and coin spawning
        {
			// Float Range includes both ends: x from 0 to 9, y fixed at 0.
			GameObject.Instantiate(reward, new Vector3(UnityEngine.Random.Range(-0f, 9f), 0, go.transform.position.z), Quaternion.identity);
        }
    }
}
