/*
 * Flies a single-turret fighter through Intro, Alive and Die states ticked every 0.1 s by the
 * shared TFSM. Intro swoops in with a wobbling roll at a random height. Alive flies on past the
 * player while FireTimer sweeps the turret back and forth, one step per volley. Every
 * ExecuteStateLogic returns null, so changes come from iTween oncomplete callbacks and EnemyDies.
 * There is no Exit state: reaching the end of the Alive flight calls EnemyExit, which broadcasts
 * and destroys the fighter at once.
 */
using UnityEngine;
using System;
using System.Collections;

public class EnemyFighter3 : RegularEnemy, ITFSMClient
{
	public GameObject debris;
	/// <summary>
	/// The only cannon; FireTimer rotates its yaw between two limits as it fires.
	/// </summary>
	public GameObject cannon;
	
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
	/// Real health kept while Intro holds health at 1000; Intro's ExecutionDone copies it back.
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
		TFSM.Instance.RegisterState<Intro> (typeof (EnemyFighter3));
		TFSM.Instance.RegisterState<Alive> (typeof (EnemyFighter3));
		TFSM.Instance.RegisterState<Die> (typeof (EnemyFighter3));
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
	
	private void AlterState(Type nextState)
	{
		TFSM.Instance.SetState(this, nextState);
	}
	
	protected override void EnemyDies()
	{
		this.AlterState(typeof(Die));
		
		base.EnemyDies();
	}
	
	protected override void EnemyExit()
	{
		// Reached by name when the Alive flight ends; it broadcasts through RegularEnemy and then
		// removes the fighter immediately.
		base.EnemyExit();
		this.DestroyThis();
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
		// Sweep limits are 25 degrees either side of the turret's yaw when firing starts; for
		// example, a yaw of 180 gives 155 to 205.
		float minRotation = cannon.transform.eulerAngles.y - 25;
		float maxRotation = cannon.transform.eulerAngles.y + 25;
		
		// direction 1 turns the turret toward lower yaw and 2 toward higher. The sweep starts at a
		// random end, always turning inward.
		int direction = 1;
		
		if (UnityEngine.Random.value>0.5f) {
			cannon.transform.eulerAngles = new Vector3(0,minRotation,0);
			direction = 2;
		} else {
			cannon.transform.eulerAngles = new Vector3(0,maxRotation,0);
			direction = 1;
		}
		
		// Timers are set back by their interval so the first burst needs no full wait. shotsCount
		// counts volleys within the current burst.
		float lastAttackTime = Time.time - attackInterval;
		float lastShootTime = Time.time - shootCooldown;
		float shotsCount = 0;
	
		while(this.fireTimerIsRunning) {
			if (playerData && playerData.IsAlive()) {
				float distance = Vector3.Distance(myTransform.position, playerTransform.position);
				// Any player closer than 45 units is fired at, with no minimum range.
				if(distance < 45) {
					if(Time.time - lastAttackTime > attackInterval) {
						shotsCount = 0;
						lastAttackTime = Time.time;
					}
					if(Time.time - lastShootTime > shootCooldown && shotsCount < shotsPerAttack) {
						this.Shoot(cannon.transform);
						
						// Each volley steps the turret 5 degrees, so crossing the 50-degree range
						// takes 10 volleys.
						RotateTurret(ref direction, minRotation, maxRotation);
						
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
		
		// The bullet spawns 0.4 units out along the barrel with yaw only; the muzzle flash sits
		// closer, at 0.15.
		GameObject bloodDrop = Instantiate(this.bullet, cannon.position + cannon.forward * 0.4f, Quaternion.Euler(0,cannon.eulerAngles.y,0)) as GameObject;
		bloodDrop.GetComponent<Bullet>().damage = this.damage;
		
		Instantiate(this.muzzle, cannon.position + cannon.forward * 0.15f, Quaternion.identity);
	}
	
	private void RotateTurret(ref int direction, float minRotation, float maxRotation)
	{
		// Steps 5 degrees, then reverses once a limit is met or passed. For example, with limits
		// 155 to 205 and rising, 200 becomes 205, which meets the maximum and sets direction to 1.
		if(direction == 1) {
			this.cannon.transform.eulerAngles = new Vector3(0, this.cannon.transform.eulerAngles.y - 5, 0);
		} else {
			this.cannon.transform.eulerAngles = new Vector3(0, this.cannon.transform.eulerAngles.y + 5, 0);
		}
		
		if(this.cannon.transform.eulerAngles.y >= maxRotation) {
			direction = 1;
		} else if(this.cannon.transform.eulerAngles.y <= minRotation) {
			direction = 2;
		}
	}
	
#endregion

#region FSM States
	public class Intro : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			EnemyFighter3 enemyData = obj as EnemyFighter3;
			
			// Enemy must appear before 'dying'
			enemyData.tempHealth = enemyData.health;
			enemyData.health = 1000;
						
			AudioController.Play("Fly Intro");
			
			float playerHeight;
			float playerPosition;
			
			if (enemyData.levelData.playerObject) {
				// Picks a random flight height within plus or minus the player's height limit, or
				// 0 when there is no player.
				playerHeight = UnityEngine.Random.Range ( -enemyData.levelData.playerData.heightLimit, enemyData.levelData.playerData.heightLimit );
				playerPosition=enemyData.levelData.playerData.originPos.z;
			} else {
				playerHeight = 0;
				playerPosition=0;
			}

			// Three staggered roll tweens give the wobble: to 15 degrees by 0.5 s, to -15 by 1.5 s
			// and back to 0 by 2 s, matching the 2 s move.
			iTween.RotateTo(enemyData.gameObject, iTween.Hash("z", 15, "time", 0.5, "easetype", iTween.EaseType.easeInOutQuad));
			iTween.RotateTo(enemyData.gameObject, iTween.Hash("z", -15, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeInOutQuad));
			iTween.RotateTo(enemyData.gameObject, iTween.Hash("z", 0, "time", 0.5, "delay", 1.5, "easetype", iTween.EaseType.easeInOutQuad));

			// Eases in to 5 units past the player's origin z at the chosen height, then switches
			// to Alive.
			iTween.MoveTo(enemyData.gameObject, iTween.Hash(
				"z", playerPosition + 5, 
				"y", playerHeight, 
				"time", 2,  
				"easetype", iTween.EaseType.easeInQuad, 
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
			EnemyFighter3 enemyData = obj as EnemyFighter3;
			
			// Enemies do not appear dying
			enemyData.health = enemyData.tempHealth;
			iTween.Stop(enemyData.gameObject);
		}
	}
	
	public class Alive : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			EnemyFighter3 enemyData = obj as EnemyFighter3;
			CoroutineManager.StartCoroutine(enemyData.FireTimer());

			float playerPosition;
			if (enemyData.levelData.playerObject) {
				playerPosition=enemyData.levelData.playerData.originPos.z;
			} else {
				playerPosition=0;
			}

			// Flies on to 70 units past the player's origin z; arriving calls EnemyExit, which
			// destroys the fighter.
			iTween.MoveTo(enemyData.gameObject, iTween.Hash(
				"z", playerPosition+70, 
				"speed", enemyData.speed,
				"easetype", iTween.EaseType.linear, 
				"oncomplete", "EnemyExit"
			));

			AudioController.Play ("Fly Normal", enemyData.transform);
		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			return null;
		}
		
		public override void ExecutionDone(ITFSMClient obj)
		{
			EnemyFighter3 enemyData = obj as EnemyFighter3;
			iTween.Stop(enemyData.gameObject);
			// Clearing the flag ends FireTimer's loop on its next pass.
			enemyData.fireTimerIsRunning=false;
		}
	}
	
	public class Die : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			EnemyFighter3 enemyData = obj as EnemyFighter3;
			enemyData.baseMesh.GetComponent<MeshRenderer>().enabled = false;
			enemyData.crash.GetComponent<MeshRenderer>().enabled = true;
			
			// Debris appears half a unit to the fighter's right and is removed after 3 s,
			// independently of the fighter.
			GameObject debris = Instantiate(enemyData.debris, enemyData.transform.position + enemyData.transform.right * 0.5f, enemyData.debris.transform.rotation) as GameObject;
			Destroy(debris, 3);
			
			Instantiate(enemyData.explosion, enemyData.transform.position, enemyData.transform.rotation);
			Camera.mainCamera.GetComponent<CameraShake>().Shake(0.5f, 1f);
			
			// Pitches the wreck 20 degrees and enables gravity so it falls under physics. It then
			// rolls two full turns over 4 s before DestroyThis runs.
			enemyData.transform.eulerAngles = new Vector3(20, enemyData.transform.eulerAngles.y, enemyData.transform.eulerAngles.z);
			enemyData.GetComponent<Rigidbody>().useGravity = true;
			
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
			EnemyFighter3 enemyData = obj as EnemyFighter3;
			
			iTween.Stop(enemyData.gameObject);
		}
	}
#endregion
}
