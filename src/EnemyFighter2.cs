/*
 * Flies a three-cannon fighter through Intro, Alive, Exit and Die states. Intro flies it in, Alive
 * closes on the player while FireTimer shoots, Exit rolls it away and down, and Die crashes it.
 * The states are registered with the shared TFSM and ticked every 0.1 s, but every
 * ExecuteStateLogic returns null. Transitions come instead from iTween oncomplete callbacks, which
 * call AlterState or DestroyThis by name, and from EnemyDies. Intro and Exit hold health at 1000
 * and keep the real value in tempHealth.
 */
using UnityEngine;
using System;
using System.Collections;

public class EnemyFighter2 : RegularEnemy, ITFSMClient
{
	public GameObject debris;
	public GameObject cannon1;
	public GameObject cannon2;
	public GameObject cannon3;
	
	/// <summary>
	/// Set on the first terrain contact and never cleared, so water entered after that no longer
	/// splashes.
	/// </summary>
	private bool hitTerrain;
	
	private TFSMState currentState;
	public TFSMState CurrentState
	{
		get
		{
			return this.currentState;
		}
		set
		{
			this.currentState = value;
		}
	}
	private TFSMState previousState;
	public TFSMState PreviousState
	{
		get
		{
			return this.previousState;
		}
		set
		{
			this.previousState = value;
		}
	}
	/// <summary>
	/// Real health kept while Intro or Exit hold health at 1000; their ExecutionDone copies it
	/// back.
	/// </summary>
	private float tempHealth;
	
	private bool fsmIsRunning;
	private bool fireTimerIsRunning;
	
#region Initialization Functions
	protected override void Start()
	{
		base.Start();
		StartFSM();
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Water" && !hitTerrain) {
			Instantiate(this.splash, transform.position, Quaternion.identity);
		}
		
		// Terrain contact spawns three explosions, the extra two offset 0.1 units in x and y to
		// either side.
		if(other.gameObject.tag == "Terrain") {
			hitTerrain = true;
			
			Instantiate(this.explosion, transform.position, Quaternion.identity);
			
			Instantiate(this.explosion, transform.position - new Vector3(0.1f, 0.1f, 0), Quaternion.identity);
			Instantiate(this.explosion, transform.position + new Vector3(0.1f, 0.1f, 0), Quaternion.identity);
		}
	}
	
	void OnDisable()
	{
		// The ExecuteFSM and FireTimer loops test these flags on each pass, so they stop on their
		// next pass after the fighter is disabled.
		this.fsmIsRunning = false;
		this.fireTimerIsRunning = false;
	}
	
#endregion

#region FSM Functions
	
	private void StartFSM()
	{
		// All four states are registered under this class before the first transition, which
		// enters Intro.
		TFSM.Instance.RegisterState<Intro> (typeof (EnemyFighter2));
		TFSM.Instance.RegisterState<Alive> (typeof (EnemyFighter2));
		TFSM.Instance.RegisterState<Exit> (typeof (EnemyFighter2));
		TFSM.Instance.RegisterState<Die> (typeof (EnemyFighter2));
		this.AlterState(typeof(Intro));
	
		CoroutineManager.StartCoroutine(ExecuteFSM());
	}
	
	private IEnumerable ExecuteFSM()
	{
		this.fsmIsRunning = true;
		while(this.fsmIsRunning) {
			TFSM.Instance.Execute(this);
			yield return new CoroutineManager.WaitForSeconds(0.1f);
		}
	}

	
	/// <summary>
	/// Private, yet called by name from iTween oncomplete callbacks, which pass the next state's
	/// Type as oncompleteparams.
	/// </summary>
	private void AlterState(Type nextState)
	{
		TFSM.Instance.SetState(this, nextState);
	}
	
	protected override void EnemyDies()
	{
		this.AlterState(typeof(Die));
		
		base.EnemyDies();
	}

#endregion
	
#region Utility Functions
	
	// Call it this way or the object will be destroyed before the last animation ends
	private void DestroyThis()
	{
		this.EnemyRemoved();
		Destroy(gameObject);
	}

#endregion
	
#region Coroutines
	private IEnumerable FireTimer()
	{
		fireTimerIsRunning = true;
		
		Transform myTransform = this.transform;
		
		Player playerData = levelData.playerData;
		Transform playerTransform = null;
		if (playerData) {
			playerTransform=playerData.transform;
		}
		
		// Both timestamps are set back by their interval, so each counts as elapsed as soon as any
		// time passes and the first burst needs no full wait.
		float lastAttackTime = Time.time - attackInterval;
		float lastShootTime = Time.time - shootCooldown;
		float shotsCount = 0;
	
		while(this.fireTimerIsRunning) {
			if (playerData && playerData.IsAlive()) {
				float distance = Vector3.Distance(myTransform.position, playerTransform.position);
				// Fires only while the player is more than 10 and less than 40 units away; outside
				// that band the burst timers are left untouched.
				if(distance > 10 && distance < 40) {
					// With attackInterval 3, shootCooldown 0.5 and shotsPerAttack 3, three volleys
					// go out a little over 0.5 s apart because the loop polls every 0.1 s. None
					// follow until 3 s after the burst began, when shotsCount resets. shotsCount
					// counts volleys, each of which fires all three cannons.
					if(Time.time - lastAttackTime > attackInterval) {
						shotsCount = 0;
						lastAttackTime = Time.time;
					}
					if(Time.time - lastShootTime > shootCooldown && shotsCount < shotsPerAttack) {
						this.Shoot(cannon1.transform);
						this.Shoot(cannon2.transform);
						this.Shoot(cannon3.transform);
						AudioController.Play("Shoot Normal", myTransform);
						shotsCount ++;
						lastShootTime = Time.time;
					}
				}
			}
			yield return new CoroutineManager.WaitForSeconds(0.1f);
		}
	}
#endregion
	
#region Other Utility Functions
	private void Shoot(Transform cannon)
	{
		
		// The bullet spawns 0.5 units ahead of the cannon and keeps only the cannon's yaw, so the
		// shot travels level.
		GameObject bloodDrop = Instantiate(this.bullet, cannon.position + cannon.forward * 0.5f, Quaternion.Euler(0,cannon.eulerAngles.y,0)) as GameObject;
		bloodDrop.GetComponent<Bullet>().damage = this.damage;
		
		Instantiate(this.muzzle, cannon.position + cannon.forward * 0.5f, Quaternion.identity);
	}
	
#endregion
	
#region FSM States
	public class Intro : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			EnemyFighter2 enemyData = obj as EnemyFighter2;
			
			// Enemy must appear before 'dying'
			enemyData.tempHealth = enemyData.health;
			enemyData.health = 1000;
			
			float playerPosition;
			
			if (enemyData.levelData.playerObject) {
				playerPosition=enemyData.levelData.playerData.originPos.z;
			} else {
				playerPosition=0;
			}
			
			// Flies in over 2 s to 55 units past the player's origin z, or to z 55 with no player,
			// then switches to Alive.
			iTween.MoveTo(enemyData.gameObject, iTween.Hash(
				"z", playerPosition+55, 
				"time", 2,
				"easetype", iTween.EaseType.linear, 
				"oncomplete", "AlterState", 
				"oncompleteparams", typeof(Alive)
			));

		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			
			return null;
		}
		
		public override void ExecutionDone(ITFSMClient obj)
		{
			EnemyFighter2 enemyData = obj as EnemyFighter2;
			
			// Enemies do not appear dying
			enemyData.health = enemyData.tempHealth;
			iTween.Stop(enemyData.gameObject);
		}
	}
	
	public class Alive : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			EnemyFighter2 enemyData = obj as EnemyFighter2;
			CoroutineManager.StartCoroutine(enemyData.FireTimer());
			float playerPosition;
			if (enemyData.levelData.playerObject) {
				playerPosition = enemyData.levelData.playerData.originPos.z;
			} else {
				playerPosition = 0;
			}

			// Closes at the enemy's speed to 10 units past the player's origin z, then hands over
			// to Exit.
			iTween.MoveTo(enemyData.gameObject, iTween.Hash(
				"z", playerPosition + 10, 
				"speed", enemyData.speed, 
				"easetype", iTween.EaseType.linear, 
				"oncomplete", "AlterState", 
				"oncompleteparams", typeof(Exit)
			));

			AudioController.Play ("Fly Normal", enemyData.transform);
		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			return null;
		}
		
		public override void ExecutionDone(ITFSMClient obj)
		{
			EnemyFighter2 enemyData = obj as EnemyFighter2;
			iTween.Stop(enemyData.gameObject);
			enemyData.fireTimerIsRunning=false;
		}
	}
	
	public class Exit : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			EnemyFighter2 enemyData = obj as EnemyFighter2;
			float playerPosition, heightLimit;
			
			enemyData.tempHealth = enemyData.health;
			// Health is held at 1000 again while the fighter leaves, with the real value kept in
			// tempHealth.
			enemyData.health = 1000;
			
			AudioController.Play ("Fly Away");
			
			if (enemyData.levelData.playerObject) {
				playerPosition=enemyData.levelData.playerData.originPos.z;
				heightLimit=enemyData.levelData.playerData.heightLimit;
			} else {
				playerPosition=0;
				heightLimit=4;
			}
			
			if(UnityEngine.Random.value > 0.5f) {
				iTween.RotateTo(enemyData.gameObject, iTween.Hash("z", 180, "time", 1, "easeType", iTween.EaseType.linear));
			} else {
				iTween.RotateTo(enemyData.gameObject, iTween.Hash("z", -180, "time", 1, "easeType", iTween.EaseType.linear));
			}
			
			// Drops to one unit below the player's height limit and 5 units short of the player's
			// origin z, then destroys itself. For example, heightLimit 4, or no player, gives a
			// target y of -5.
			iTween.MoveTo(enemyData.gameObject, iTween.Hash(
				"y", -heightLimit - 1, 
				"z", playerPosition - 5, 
				"time", 2, 
				"easeType", iTween.EaseType.linear, 
				"oncomplete", "DestroyThis"
			));

			// SendMessage reaches the inherited RegularEnemy.EnemyExit, which only broadcasts.
			// This class does not override it, so removal still waits for the dive tween's
			// DestroyThis.
			enemyData.SendMessage("EnemyExit");
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			return null;
		}
		
		public override void ExecutionDone(ITFSMClient obj)
		{
			EnemyFighter2 enemyData = obj as EnemyFighter2;
			enemyData.health = enemyData.tempHealth;
			iTween.Stop(enemyData.gameObject);
		}
	}
	
	public class Die : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			EnemyFighter2 enemyData = obj as EnemyFighter2;
			enemyData.baseMesh.GetComponent<MeshRenderer>().enabled = false;
			enemyData.crash.GetComponent<MeshRenderer>().enabled = true;
			
			GameObject debris = Instantiate(enemyData.debris, enemyData.transform.position + enemyData.transform.right * 0.5f, enemyData.debris.transform.rotation) as GameObject;
			Destroy(debris, 3);
			
			Instantiate(enemyData.explosion, enemyData.transform.position, enemyData.transform.rotation);
			Camera.mainCamera.GetComponent<CameraShake>().Shake(0.5f, 1f);
			
			enemyData.transform.eulerAngles = new Vector3(20, enemyData.transform.eulerAngles.y, enemyData.transform.eulerAngles.z);
			enemyData.GetComponent<Rigidbody>().useGravity = true;
			
			// RotateBy counts whole turns, so z 2 spins the falling wreck through two full rolls
			// over 4 s before DestroyThis runs.
			iTween.RotateBy(enemyData.gameObject, iTween.Hash(
				"z", 2, 
				"time", 4, 
				"oncomplete", "DestroyThis"
			));
			
			enemyData.rewards.SpawnReward(enemyData.gameObject, enemyData.levelData);
		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			
			
			return null;
		}
		
		public override void ExecutionDone(ITFSMClient obj)
		{
			EnemyFighter2 enemyData = obj as EnemyFighter2;
			
			iTween.Stop(enemyData.gameObject);
		}
	}
#endregion
}
