/*
 * Drives one enemy fighter through a fly-in, an attack run, and then either a fly-off or a crash,
 * using four nested TFSM states registered under this class's type. A coroutine polls Execute
 * every 0.1 s, but each state returns null from ExecuteStateLogic. State changes come from iTween
 * oncomplete callbacks that call AlterState or DestroyThis by name, and from EnemyDies switching
 * to Die. Intro and Exit park the real health in tempHealth behind a 1000-point pool, and
 * ExecutionDone restores it.
 */
using UnityEngine;
using System.Collections;

public class EnemyFighter1 : RegularEnemy, ITFSMClient {
	public GameObject debris;
	public GameObject cannon1;
	public GameObject cannon2;
	private bool hitTerrain = false;
	
	//TFSM required
	private TFSMState currentState;
	private TFSMState previousState;
	
	private float tempHealth;
	
	private bool fsmIsRunning = false, fireTimerIsRunning = false;
	
	protected override void Start () {
		base.Start();
		StartFSM();
    }
    
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Water" && !hitTerrain) {
			Instantiate(splash, transform.position, Quaternion.identity);
		}
		// Terrain impact spawns three explosions, one centered and two offset by 0.1 units
		// diagonally.
		if (other.gameObject.tag == "Terrain") {
			hitTerrain = true;
			Instantiate(explosion, transform.position, Quaternion.identity);
			Instantiate(explosion, transform.position - new Vector3(0.1f, 0.1f, 0f), Quaternion.identity);
			Instantiate(explosion, transform.position + new Vector3(0.1f, 0.1f, 0f), Quaternion.identity);
		}
	}
	
	void OnDisable () {
		fsmIsRunning = false;
		fireTimerIsRunning = false;
	}
	//TFSM required
	public TFSMState CurrentState {
		get { return currentState; }
		set { currentState = value; }
	}
	
	public TFSMState PreviousState {
		get { return previousState; }
		set { previousState = value; }
	}
	
	void StartFSM() {
		TFSM.Instance.RegisterState<Intro>(this.GetType());
		TFSM.Instance.RegisterState<Alive>(this.GetType());
		TFSM.Instance.RegisterState<Exit>(this.GetType());
		TFSM.Instance.RegisterState<Die>(this.GetType());
		AlterState(typeof(Intro));
		CoroutineManager.StartCoroutine(ExecuteFSM());
	}
	
	IEnumerable ExecuteFSM() {
		fsmIsRunning = true;
		while(fsmIsRunning) {
			TFSM.Instance.Execute(this);
			yield return new CoroutineManager.WaitForSeconds(0.1f);
		}
	}
	
	void AlterState(System.Type nextState) {
		TFSM.Instance.SetState(this, nextState);
	}
	
	/// <summary>
	/// Switches to Die before the base class counts the kill and broadcasts EnemyDie.
	/// </summary>
	protected override void EnemyDies() {
		AlterState(typeof(Die));
		base.EnemyDies();
	}
	
	/// <summary>
	/// Called by the oncomplete of the Exit and Die tweens; EnemyRemoved runs first so a running
	/// flash is stopped and EnemyRemove is broadcast while the object still exists.
	/// </summary>
	void DestroyThis () {
		EnemyRemoved();
		Destroy(gameObject);
	}
	
	IEnumerable FireTimer () {
		fireTimerIsRunning = true;
		Transform myTransform = transform;
		// The player reference is read once; if there is no player when the timer starts, this
		// loop never fires.
		Player playerData = levelData.playerData;
		Transform playerTransform = null;
		if (playerData) {
			playerTransform = playerData.transform;
		}
		// Start times are set back by one interval so nothing waits a full period; the checks are
		// strict, so the first shot comes on the tick after time has advanced.
		float lastAttackTime = Time.time-attackInterval , lastShootTime = Time.time-shootCooldown;
		var shotsCount = 0f;
		while (fireTimerIsRunning) {
			if (playerData && playerData.IsAlive()) {
				var distance = Vector3.Distance(myTransform.position, playerTransform.position);
				// Fires only while the player is strictly between 10 and 40 units away, and the
				// burst timers advance only inside that band.
				if (distance > 10f && distance < 40f) {
					// E.g. attackInterval 3, shootCooldown 0.5 and shotsPerAttack 3 give three
					// paired volleys roughly 0.6 s apart, because of the 0.1 s polling, then a
					// pause until over 3 s after the burst began.
					if (Time.time-lastAttackTime > attackInterval) {
						shotsCount = 0;
						lastAttackTime = Time.time;
					}
					if (Time.time - lastShootTime > shootCooldown && shotsCount < shotsPerAttack) {
						Shoot(cannon1.transform);
						Shoot(cannon2.transform);
						AudioController.Play ("Shoot Normal", myTransform);
						shotsCount++;
						lastShootTime = Time.time;
					}
				}
			}
			yield return new CoroutineManager.WaitForSeconds(0.1f);
		}
	}
	
	void Shoot (Transform cannon) {
		// The bullet and the muzzle flash appear 0.5 units ahead of the cannon. Only the cannon's
		// yaw is kept, so the bullet travels level and carries this enemy's damage.
		GameObject newBullet = Instantiate(bullet, cannon.position + (cannon.forward * 0.5f), Quaternion.Euler(0f, cannon.eulerAngles.y, 0f)) as GameObject;
		newBullet.GetComponent<Bullet>().damage = damage;
		Instantiate(muzzle, cannon.position + (cannon.forward * 0.5f),	Quaternion.identity);
	}
	
	//FSM State
    public class Intro : TFSMState {
    	public override void PrepareToExecute(ITFSMClient obj) {
			EnemyFighter1 fighter = obj as EnemyFighter1;
			fighter.tempHealth = fighter.health;
			fighter.health = 1000f;
			AudioController.Play("Fly Intro");
			float randomHeight = 0f, playerZ = 0f;
			if (fighter.levelData.playerObject) {
				randomHeight = Random.Range(-fighter.levelData.playerData.heightLimit, fighter.levelData.playerData.heightLimit);
				playerZ = fighter.levelData.playerData.originPos.z;
			}
			
			// For the first 2 s the fighter flies to 55 units past the player's starting z while
			// rolling to 180° on z. After the 2 s delay, the height change and the x rotation run
			// for 1 s, and the rotation's completion calls AlterState with Alive.
			iTween.MoveTo(fighter.gameObject, iTween.Hash("z", playerZ + 55f, "time", 2));
			
			iTween.RotateTo(fighter.gameObject, iTween.Hash(
					"z", 180,
					"time", 2,
					"easetype", iTween.EaseType.linear
				));
			
			iTween.MoveTo(fighter.gameObject, iTween.Hash(
					"y", randomHeight,
					"time", 1,
					"delay", 2,
					"easetype", iTween.EaseType.linear
				));
			
			iTween.RotateTo(fighter.gameObject, iTween.Hash(
					"x", 180,
					"time", 1,
					"delay", 2,
					"easetype", iTween.EaseType.linear,
					"oncomplete", "AlterState",
					"oncompleteparams", typeof(Alive)
				));
		}
		public override System.Type ExecuteStateLogic (ITFSMClient obj) {
			return null;
		}
		public override void ExecutionDone(ITFSMClient obj) {
			EnemyFighter1 fighter = obj as EnemyFighter1;
			fighter.health = fighter.tempHealth;
			iTween.Stop(fighter.gameObject);
		}
    }
    
    public class Alive : TFSMState {
    	public override void PrepareToExecute(ITFSMClient obj) {
			EnemyFighter1 fighter = obj as EnemyFighter1;
			CoroutineManager.StartCoroutine(fighter.FireTimer());
			var playerZ = 0f;
			if (fighter.levelData.playerObject) {
				playerZ = fighter.levelData.playerData.originPos.z;
			}
			
			// Flies at the fighter's speed to 10 units past the player's starting z; the tween's
			// completion moves the fighter to Exit, and ExecutionDone ends FireTimer.
			iTween.MoveTo(fighter.gameObject, iTween.Hash(
					"z", playerZ + 10f,
					"speed", fighter.speed,
					"easetype", iTween.EaseType.linear,
					"oncomplete", "AlterState",
					"oncompleteparams", typeof(Exit)
				));
			AudioController.Play ("Fly Normal", fighter.transform);
		}
		public override System.Type ExecuteStateLogic (ITFSMClient obj) {
			return null;
		}
		public override void ExecutionDone(ITFSMClient obj) {
			EnemyFighter1 fighter = obj as EnemyFighter1;
			iTween.Stop(fighter.gameObject);
    		fighter.fireTimerIsRunning = false;
		}
    }
    
    public class Exit : TFSMState {
    	public override void PrepareToExecute(ITFSMClient obj) {
			EnemyFighter1 fighter = obj as EnemyFighter1;
			fighter.tempHealth = fighter.health;
			fighter.health = 1000f;
			AudioController.Play("Fly Away");
			float playerX = 0f, playerZ = 0f, distance = 9f, height = 4f;
			if (fighter.levelData.playerObject) {
				playerX = fighter.levelData.playerData.originPos.x;
				playerZ = fighter.levelData.playerData.originPos.z;
				distance = fighter.levelData.playerData.movementLimit;
				height = fighter.levelData.playerData.heightLimit;
			}
			// Leaves toward the side it is already on. With playerX 0 and movementLimit 9, the
			// target x is -7 on the left and 11 on the right, at height limit + 1 and 7 units
			// behind the player's start. RotateBy counts in turns, so ±0.25 is a 90° bank.
			if (fighter.transform.position.x < playerX) {
				iTween.MoveTo(fighter.gameObject, iTween.Hash(
						"x", playerX - distance + 2f,
						"y", height+1f,
						"z", playerZ - 7f,
						"time", 2f
					));
				iTween.RotateBy(fighter.gameObject, iTween.Hash(
						"z", -0.25,
						"time", 2,
						"oncomplete", "DestroyThis"
					));
			}
			else {
				iTween.MoveTo(fighter.gameObject, iTween.Hash(
						"x", playerX + distance + 2f,
						"y", height+1f,
						"z", playerZ - 7f,
						"time", 2
					));
				iTween.RotateBy(fighter.gameObject, iTween.Hash(
						"z", 0.25,
						"time", 2,
						"oncomplete", "DestroyThis"
					));
			}
			fighter.SendMessage("EnemyExit");
		}
		public override System.Type ExecuteStateLogic (ITFSMClient obj) {
			return null;
		}
		public override void ExecutionDone(ITFSMClient obj) {
			EnemyFighter1 fighter = obj as EnemyFighter1;
			fighter.health = fighter.tempHealth;
			iTween.Stop(fighter.gameObject);
		}
    }
    
    public class Die : TFSMState {
    	public override void PrepareToExecute(ITFSMClient obj) {
			EnemyFighter1 fighter = obj as EnemyFighter1;
			// The normal mesh is hidden and the crash mesh shown; debris spawned half a unit to
			// the plane's right is destroyed after 3 s.
			fighter.baseMesh.GetComponent<MeshRenderer>().enabled = false;
			fighter.crash.GetComponent<MeshRenderer>().enabled = true;
			var newDebris = Instantiate(fighter.debris,
					fighter.transform.position + (fighter.transform.right * 0.5f),
					fighter.debris.transform.rotation
				) as GameObject;
			Destroy(newDebris, 3f);
			Instantiate(fighter.explosion, fighter.transform.position, fighter.transform.rotation);
			// camera shake
			Camera.mainCamera.GetComponent<CameraShake>().Shake(0.5f, 1.0f);
			// Pitches to 20° and enables gravity so the wreck falls while spinning two full turns
			// on z over 4 s; DestroyThis runs when the spin ends.
			fighter.transform.eulerAngles = new Vector3(20f, fighter.transform.eulerAngles.y, fighter.transform.eulerAngles.z);
			fighter.GetComponent<Rigidbody>().useGravity = true;
			iTween.RotateBy(fighter.gameObject, iTween.Hash(
						"z", 2,
						"time", 4,
						"oncomplete", "DestroyThis"
					));
			fighter.rewards.SpawnReward(fighter.gameObject, fighter.levelData);
		}
		public override System.Type ExecuteStateLogic (ITFSMClient obj) {
			return null;
		}
		public override void ExecutionDone(ITFSMClient obj) {
			iTween.Stop((obj as EnemyFighter1).gameObject);
		}
    }
}
