/*
 * Runs one boss turret whose state machine a CoroutineManager loop steps every 0.1 seconds. Intro
 * holds its health at 1000 until an outside AlterState message moves it on, such as the one
 * BossHorton's Alive sends. ShootStraight, SpreadToRight and SpreadToLeft each run FireTimer with
 * direction 0, 1 or 2 and stop it on exit. EnemyDies enters Die and broadcasts "BossPartDie"; Die
 * throws the turret off with an impulse and destroys it 3 seconds later. Both loops end through
 * the fsmIsRunning and fireTimerIsRunning flags, so OnDisable and DestroyThis clear them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossTurret : Enemy, ITFSMClient {
	
	//public
	public GameObject cannon1, cannon2;
	public GameObject bullet;
	public GameObject smoke, splash;
	public RewardSpawn rewards;
	public GameObject indicator;
	
	//myPriv
	private bool hitTerrain;
	
	// FSM stock functions
	private TFSMState currentState, previousState;
	
	/// <summary>
	/// Keeps the real health while Intro raises health to 1000.
	/// </summary>
	private float tempHealth;
	
	/// <summary>
	/// A straight attack is a window of this many seconds holding at most straightShotsPerAttack
	/// volleys, each more than straightShootCooldown apart.
	/// </summary>
	public float straightAttackInterval = 3;
	public float straightShootCooldown = 0.3f;
	public int straightShotsPerAttack = 3;
	
	/// <summary>
	/// These settings mean the same for both spread directions.
	/// </summary>
	public float spreadAttackInterval = 3;
	public float spreadShootCooldown = 0.3f;
	public int spreadShotsPerAttack = 3;
	
	protected override void Start () 
	{
		base.Start();
		
		StartFSM();
	}
	
	void OnTriggerEnter(Collider other) {
		// Water is matched by object name here, but terrain by tag. Splashes stop after the first
		// terrain hit.
		if (other.name == "Water" && !hitTerrain) 
		{
			Instantiate(splash, transform.position, Quaternion.identity);
		}
		if (other.gameObject.tag == "Terrain") 
		{
			hitTerrain = true;
			Instantiate(explosion, transform.position, Quaternion.identity);
		}
	}
	
	private void OnDisable()
	{
		// Clearing both flags ends ExecuteFSM and FireTimer at their next loop check.
		fsmIsRunning = false;
		fireTimerIsRunning = false;
	}
	
	public TFSMState CurrentState 
	{
		get 
		{
			return currentState;
		}
		set 
		{
			currentState = value;
		}		
	}
	
	public TFSMState PreviousState 
	{
		get 
		{
			return previousState;
		}
		set 
		{
			previousState = value;
		}		
	}
	
	bool fsmIsRunning;
	
	void StartFSM() 
	{
		TFSM.Instance.RegisterState<Intro>(typeof(BossTurret));
		TFSM.Instance.RegisterState<ShootStraight>(typeof(BossTurret));
		TFSM.Instance.RegisterState<SpreadToLeft>(typeof(BossTurret));
		TFSM.Instance.RegisterState<SpreadToRight>(typeof(BossTurret));
		TFSM.Instance.RegisterState<Die>(typeof(BossTurret));
		AlterState(typeof(Intro));
		CoroutineManager.StartCoroutine(ExecuteFSM());
	}
	
	private IEnumerable ExecuteFSM() 
	{
		fsmIsRunning = true;
		while (fsmIsRunning) 
		{
			TFSM.Instance.Execute(this);	
			// The state machine ticks every 0.1 seconds while the flag holds, so state logic here
			// runs at most ten times a second.
			yield return new CoroutineManager.WaitForSeconds(0.1f);
		}
	}
	
	protected override void EnemyDies() 
	{
		AlterState(typeof(Die));
		Messenger.Broadcast<GameObject>("BossPartDie", gameObject);
	}
	
	void DestroyThis(float timer) 
	{
		fsmIsRunning = false;
		fireTimerIsRunning = false;
		// A timer of zero or less destroys the turret at once; otherwise Unity destroys it after
		// timer seconds, with both loops already stopped.
		if (timer <= 0) 
		{
			Destroy(gameObject);
		}
		else
		{
			Destroy(gameObject, timer);
		}
	}
	
	// Alter state to next state
	void AlterState(System.Type nextState)
	{
		TFSM.Instance.SetState(this, nextState);	
	}

	#region FSM functions

	// INTRO
	public class Intro : TFSMState 
	{
		public Intro() 
		{
		}
		
		public override void PrepareToExecute(ITFSMClient obj)
		{
			BossTurret boss = obj as BossTurret;
			
			boss.tempHealth = boss.health;
			// Health is 1000 for the whole of Intro. ExecutionDone puts the saved value back,
			// which discards any damage taken in the meantime.
			boss.health = 1000;
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			return null;
		}
		
		public override void ExecutionDone(ITFSMClient obj)
		{
			BossTurret boss = obj as BossTurret;
			// The indicator shows once the turret leaves Intro and hides again in Die.
			boss.indicator.renderer.enabled = true;
			boss.health = boss.tempHealth;
		}
	}
	
	//IDLE
	public class Idle : TFSMState 
	{
		public Idle() 
		{
		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			return null;
		}
	}
	
	private bool fireTimerIsRunning;
	private CoroutineBase fireTimerCoroutine;
	
	//SHOOT STRAIGHT
	public class ShootStraight : TFSMState 
	{	
		public ShootStraight() 
		{
		}
		
		public override void PrepareToExecute(ITFSMClient obj) 
		{
			BossTurret boss = obj as BossTurret;
			// Each firing state keeps its coroutine handle here so ExecutionDone can destroy it;
			// clearing the flag there also ends the loop at its next check.
			boss.fireTimerCoroutine = CoroutineManager.StartCoroutine(boss.FireTimer(0));
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj) 
		{
			return null;
		}
		
		public override void ExecutionDone(ITFSMClient obj)
		{
			BossTurret boss = obj as BossTurret;
			boss.fireTimerIsRunning = false;
			CoroutineManager.DestroyCoroutine(boss.fireTimerCoroutine);
		}
	}
	
	//SPREAD TO RIGHT
	public class SpreadToRight : TFSMState 
	{
		
		public SpreadToRight() 
		{
		}
		
		public override void PrepareToExecute(ITFSMClient obj) 
		{
			BossTurret boss = obj as BossTurret;
			boss.fireTimerCoroutine = CoroutineManager.StartCoroutine(boss.FireTimer(1));
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj) 
		{
			return null;
		}
		
		public override void ExecutionDone(ITFSMClient obj)
		{
			BossTurret boss = obj as BossTurret;
			boss.fireTimerIsRunning = false;
			CoroutineManager.DestroyCoroutine(boss.fireTimerCoroutine);
		}
	}
	
	//SPREAD TO LEFT
	public class SpreadToLeft : TFSMState 
	{
		
		public SpreadToLeft() 
		{
		}
		
		public override void PrepareToExecute(ITFSMClient obj) 
		{
			BossTurret boss = obj as BossTurret;
			boss.fireTimerCoroutine = CoroutineManager.StartCoroutine(boss.FireTimer(2));
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj) 
		{
			return null;
		}

		public override void ExecutionDone(ITFSMClient obj)
		{
			BossTurret boss = obj as BossTurret;
			boss.fireTimerIsRunning = false;
			CoroutineManager.DestroyCoroutine(boss.fireTimerCoroutine);
		}
	}
	
	// DIE
	public class Die : TFSMState 
	{
		
		public Die() 
		{
		}
		
		public override void PrepareToExecute(ITFSMClient obj)
		{
			BossTurret boss = obj as BossTurret;
			boss.indicator.renderer.enabled = false;
			boss.rigidbody.useGravity = true;
			// An impulse of 500 up and 500 toward -z, applied within half a unit of the centre on
			// x and z, makes the turret tumble as it falls.
			boss.rigidbody.AddForceAtPosition(new Vector3(0, 500, -500), new Vector3(boss.transform.position.x + Random.value - 0.5f, boss.transform.position.y, boss.transform.position.z + Random.value - 0.5f), ForceMode.Impulse);
			
			GameObject newSmoke = Instantiate(boss.smoke, boss.transform.position, Quaternion.identity) as GameObject;
			// The smoke goes under the turret's parent, so destroying the turret does not remove
			// it; BossHorton's Die stops it by its clone name.
			newSmoke.transform.parent = boss.transform.parent.gameObject.transform;
			
			Instantiate(boss.explosion, boss.transform.position, boss.explosion.transform.rotation);
			Camera.mainCamera.GetComponent<CameraShake>().Shake(1,1);
			
			// Stops both loops now and destroys the turret 3 seconds later.
			boss.DestroyThis(3);
			
			boss.rewards.SpawnReward(boss.gameObject, boss.levelData);
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj) 
		{
			return null;
		}
	}
	
	#endregion
	
	//private functions
	IEnumerable FireTimer(int direction) 
	{
		fireTimerIsRunning = true;
		
		Transform myTransform = transform;
		Player playerData = levelData.playerData;
		
		float attackInterval;
		float shootCooldown;
		int shotsPerAttack;
		
		// Direction 0 uses the straight settings; 1 and 2 share the spread settings.
		if (direction == 0)
		{
			attackInterval = straightAttackInterval; //seconds
			shootCooldown = straightShootCooldown;
			shotsPerAttack = straightShotsPerAttack;
		}
		else 
		{
			attackInterval = spreadAttackInterval; //seconds
			shootCooldown = spreadShootCooldown;
			shotsPerAttack = spreadShotsPerAttack;
		}
		
		// Both clocks start now, so the first volley waits for the cooldown to pass.
		float lastAttackTime = Time.time;
		float lastShootTime = Time.time;
		int shotsCount = 0;
		
		// Spread sweeps stay within 15 degrees either side of the starting yaw. Right starts at
		// the maximum and left at the minimum.
		float minRotation = originRot.y - 15;
		float maxRotation = originRot.y + 15;
		if (direction == 1) 
		{
			myTransform.eulerAngles = new Vector3(originRot.x, maxRotation, originRot.z);
		}
		else if (direction == 2)
		{
			myTransform.eulerAngles = new Vector3(originRot.x, minRotation, originRot.z);
		}
		
		// Example with the defaults (checks every 0.1 s, cooldown 0.3, 3 shots, 3 s window):
		// volleys land at about 0.4, 0.8 and 1.2 s. The fourth waits until the window resets just
		// after 3 s.
		while (fireTimerIsRunning)
		{
			// While the player is dead nothing fires or resets, but Time.time keeps advancing.
			if (playerData.IsAlive ())
			{
				bool duringAttackTime = Time.time - lastAttackTime <= attackInterval;
				bool havePassedShootCooldown = Time.time - lastShootTime > shootCooldown;
				bool notFinishedCurrentAttack = shotsCount < shotsPerAttack;
				
				//always reset the last attack time if the interval has passed. no shot or shot, doesn't matter.
				if (!duringAttackTime)
				{
					shotsCount = 0;
					lastAttackTime = Time.time;
				}
				
				//only shoot if we've passed the cooled down time.
				if (havePassedShootCooldown && notFinishedCurrentAttack)
				{
					Shoot(cannon1.transform);
					Shoot(cannon2.transform);
					AudioController.Play("Shoot Boss");
					if (direction != 0)
					{
						// direction is passed by ref so RotateTurret can reverse the sweep for
						// later volleys.
						RotateTurret(ref direction, minRotation, maxRotation);
					}
					shotsCount ++;
					lastShootTime = Time.time;
				}
			}
			
			yield return new CoroutineManager.WaitForSeconds(0.1f);
		}
	}
	
	void Shoot(Transform cannon) 
	{
		// Bullets spawn 0.4 units ahead of the cannon and keep only its yaw, so they fly level.
		GameObject newBullet = Instantiate(bullet, cannon.position + cannon.forward*0.4f, Quaternion.Euler(0, cannon.eulerAngles.y, 0)) as GameObject;
		newBullet.GetComponent<Bullet>().damage = damage;
	}
	
	/// <summary>
	/// Steps the yaw 3 degrees per volley and flips direction at the limits. Example with starting
	/// yaw 180: right begins at 195 and steps down to 165, where direction becomes 2. The yaw then
	/// climbs back to 195, where direction becomes 1 again.
	/// </summary>
	void RotateTurret(ref int direction, float minRotation, float maxRotation)
	{
		if (direction == 1) //right
		{
			transform.eulerAngles = new Vector3 (originRot.x, transform.eulerAngles.y - 3, originRot.z);
		}
		else if (direction == 2) //left
		{
			transform.eulerAngles = new Vector3 (originRot.x, transform.eulerAngles.y + 3, originRot.z);
		}
		if (transform.eulerAngles.y >= maxRotation) 
		{
			direction = 1;
		}
		else if (transform.eulerAngles.y <= minRotation) 
		{
			direction = 2;
		}
	}
}
