/*
 * A destructible building enemy. When it dies it shows a destroyed model that was hidden at start
 * and deactivates itself. When the player touches it, it loses all its health and deals damage to
 * the player.
 */
using UnityEngine;

public class HitBuilding : Enemy 
{
	public GameObject destroyedObject;
	
	protected override void Start()
	{
		base.Start();
		destroyedObject.renderer.enabled = false;
		
		gameObject.active = true;
	}
	
	protected override void EnemyDies()
	{
		Instantiate(explosion, baseMesh.renderer.bounds.center + new Vector3(0, 3, 2), Quaternion.identity);
		destroyedObject.renderer.enabled = true;
		gameObject.active = false;
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			// Passing minus the current health brings it to zero in one step.
			UpdateHealth(-health);
			other.GetComponent<Player>().UpdateHealth(-damage);
		}
	}
	
	protected override void EnemyRemoved()
	{
		if (blinkCoroutine != null && blinkCoroutine.isRunning())
		{
			CoroutineManager.DestroyCoroutine(blinkCoroutine);
			// Stops the running blink and leaves the tint gray.
			mainTexture.SetColor("_Color", Color.gray);
		}
	}
}
