/*
 * Base for gun-armed enemies: holds burst-firing settings and effect prefabs, announces each spawn
 * through Messenger and hides the crash mesh until a Die state shows it.
 */
using UnityEngine;

public abstract class RegularEnemy : Enemy
{
	public float shootCooldown;
	public float attackInterval;
	public int shotsPerAttack;
	
	public GameObject bullet;
	public GameObject muzzle;
	
	
	public GameObject crash;
	public GameObject splash;
	
	public RewardSpawn rewards;

	protected override void Start ()
	{
		base.Start();

		Messenger.Broadcast<GameObject>("EnemySpawn", gameObject);

		this.crash.GetComponent<MeshRenderer>().enabled = false;
	}
	
	protected virtual void EnemyExit()
	{
		Messenger.Broadcast<GameObject>("EnemyExit", gameObject);
	}
}
