/*
 * Keeps islands coming. Every quarter second a coroutine checks whether the last spawned island is
 * gone or has moved far enough, and if so it instantiates a random small, big or landmass prefab
 * ahead. Only the latest island and its bounds are tracked.
 */
using UnityEngine;
using System.Collections;

public class IslandSpawn : MonoBehaviour {
	public GameObject island1;
	public GameObject island2;
	public GameObject island3;
	
	public GameObject islandBig1;
	public GameObject islandBig2;
	public GameObject islandBig3;
	
	public GameObject islandLand;
	
	private GameObject lastIsland;
	private Bounds lastIslandBounds;
	private LevelInfo levelData;
	
	void Start(){
		lastIsland=null;
		levelData=GetComponent<LevelInfo>();
		CoroutineManager.StartCoroutine(IslandTimer());
	}
	
	/// <summary>
	/// Cleared in OnDisable so the timer loop exits after its next wait.
	/// </summary>
	public bool isRunning=true;
	void OnDisable(){ 
		isRunning=false;
	}
	
	IEnumerable IslandTimer(){
		while(isRunning){
			// A destroyed island tests as false here, so a new one spawns right away.
			if(!lastIsland){
				RandomizeSpawn();
			}
			else{
				// The bounds are world-space and captured at spawn. For a max corner of magnitude
				// 40, the next island spawns once z + 20 + 15 drops below 110, that is, once z is
				// below 75.
				if((lastIsland.transform.position.z + lastIslandBounds.max.magnitude/2 + 15) < 110){
					RandomizeSpawn();
				}
			}
			yield return new CoroutineManager.WaitForSeconds(0.25f);
		}
	}
	
	void RandomizeSpawn(){
		int randomizer;
		// Integer Range excludes its upper bound. During the boss state, 0 to 5 yields only small
		// islands; otherwise 0 to 9 adds big islands at 6 to 8 and the landmass at 9.
		if(levelData.CurrentState!=null && levelData.CurrentState.GetType()==typeof(LevelInfo.SpawnBoss)){
			randomizer=Random.Range(0, 6);
		}
		else{
			randomizer=Random.Range(0,10);
		}
		switch(randomizer){
			case 0:
			case 1:
				lastIsland=Spawn(island1);
				break;
			case 2:
			case 3:
				lastIsland=Spawn(island2);
				break;
			case 4:
			case 5:
				lastIsland=Spawn(island3);
				break;
			
			case 6:
				lastIsland=SpawnBig(islandBig1);
				break;
			case 7:
				lastIsland=SpawnBig(islandBig2);
				break;
			case 8:
				lastIsland=SpawnBig(islandBig3);
				break;
				
			
			case 9:
				lastIsland=SpawnLandmass(islandLand);
				break;
		}
		
		// Every prefab must carry MoveTerrain with a baseIsland renderer.
		lastIslandBounds=lastIsland.GetComponent<MoveTerrain>().baseIsland.renderer.bounds;
	}
	
	GameObject Spawn(GameObject island){
   		var xpos = Random.Range(-40f,40f);
		var randomRot=Random.Range(0f,360f);
		return Instantiate(island, new Vector3(xpos, -16.2f, 100), Quaternion.Euler(270, randomRot, 0)) as GameObject;
	}
	GameObject SpawnBig(GameObject bigIsland){
		var xpos = Random.Range(-60f,60f);
		var randomRot=Random.Range(0f,360f);
		return Instantiate(bigIsland, new Vector3(xpos, -15.9f, 135), Quaternion.Euler(0, randomRot, 0)) as GameObject;
	}
	GameObject SpawnLandmass(GameObject landmass){
		var randomRot=Random.Range(0f,360f);
		return Instantiate(landmass, new Vector3(-15,-17, 265), Quaternion.Euler(0, randomRot, 0)) as GameObject;
	}
}
