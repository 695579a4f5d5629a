/*
 * Runs a boss enemy as a timed state machine that alternates between a rocket phase and a gun
 * phase. In the rocket phase it enters from one side, flies forward away from the player firing
 * rockets, then banks out. In the gun phase it appears far ahead, flies toward the player firing
 * bullet patterns, then dives out below. StartFSM registers the states and polls
 * TFSM.Instance.Execute every 0.15 seconds. Most transitions come from iTween oncomplete callbacks
 * that call AlterState by name, while SwitchWeapon returns its successor after a delay. The attack
 * coroutines loop while their bool flags stay true, and the Alive states and OnDisable clear those
 * flags.
 */
using UnityEngine;
using System.Collections;
using System;

public class BossArado : Enemy, ITFSMClient{

	/// <summary>
	/// Damage given to the Bullet component found in each rocket's children; gun bullets use the
	/// inherited damage instead.
	/// </summary>
	public float rocketDamage;

	/// <summary>
	/// Cooldowns in seconds, compared only at 0.25-second polls, so the real interval is the next
	/// poll after the cooldown has passed.
	/// </summary>
	public float gunCooldown;
	public float rocketCooldown;

	/// <summary>
	/// Selects the GunTimer pattern from 0 to 4; other values fire nothing but still play the sound
	/// and reset the cooldown.
	/// </summary>
	public int gunType;
	/// <summary>
	/// Rockets per volley; zero or less fires none, though the launch sound still plays.
	/// </summary>
	public int rocketAmmo;

	/// <summary>
	/// Cached in Start and used by the Alive states' wobble each FSM tick.
	/// </summary>
	private Transform myTransform;

	public GameObject propeller1;
	public GameObject propeller2;

	/// <summary>
	/// Shown in place of baseMesh on death; the debris prefabs spawn offset by their own prefab
	/// localPosition.
	/// </summary>
	public GameObject crash;
	public GameObject debrisHead;
	public GameObject debrisWing;

	public GameObject bullet;
	public GameObject rocket;

	/// <summary>
	/// cannon1 launches rockets; cannon2 and cannon3 fire the gun patterns in pairs.
	/// </summary>
	public GameObject cannon1;
	public GameObject cannon2;
	public GameObject cannon3;
	public GameObject muzzle;
	public GameObject smoke;
	public GameObject splash;

	public RewardSpawn rewards;

	/// <summary>
	/// Set on the first terrain contact, after which water contact no longer makes a splash.
	/// </summary>
	private bool hitTerrain = false;

	protected override void Start() {

		base.Start();

		myTransform = transform;		

		StartFSM();

	}		

	/// <summary>
	/// Both branches look for the smoke instance that Die parents under this object, and stop its
	/// emitter. Water makes a splash, and terrain spawns two explosions, the second 4 units along
	/// the boss's right. The terrain branch does not check hitTerrain.
	/// </summary>
	void OnTriggerEnter(Collider other) {

		if(other.name == "Water" && !hitTerrain) {

			Transform obj = transform.FindChild("Smoke(Clone)");

			if(obj) {			
				obj.GetComponent<ParticleEmitter>().emit = false;
			}

			Instantiate(splash, transform.position, Quaternion.identity);
			
		}

		else if(other.gameObject.tag == "Terrain") {

			Transform obj = transform.FindChild("Smoke(Clone)");

			if(obj) {			
				obj.GetComponent<ParticleEmitter>().emit = false;
			}

			hitTerrain = true;
			
			Instantiate(explosion, transform.position, Quaternion.identity);
			Instantiate(explosion, transform.position + transform.right*4, Quaternion.identity);
		}

	}

	/// <summary>
	/// Clearing the flags lets each coroutine loop fall out after its current wait.
	/// </summary>
	void OnDisable() {

		fsmIsRunning = false;
		gunTimerIsRunning = false;
		rocketTimerIsRunning = false;
	}

	//TFSMClient-------------------------------	

	private TFSMState currentState;
	private TFSMState previousState;

	/// <summary>
	/// Time at which SwitchWeapon was entered; read to time the pause.
	/// </summary>
	private float startSwitchWeapon;

	private bool fsmIsRunning;

	public TFSMState CurrentState {
		get { return currentState; }
		set { currentState = value; }
	}

	public TFSMState PreviousState {
		get { return previousState; }
		set { previousState = value; }
	}

	/// <summary>
	/// Registers the eight state types under BossArado, announces the spawn, then enters
	/// RocketIntro before the polling loop starts.
	/// </summary>
	void StartFSM() {

		//Register States
		TFSM.Instance.RegisterState<RocketIntro>(typeof(BossArado));
		TFSM.Instance.RegisterState<RocketAlive>(typeof(BossArado));
		TFSM.Instance.RegisterState<RocketOutro>(typeof(BossArado));
		TFSM.Instance.RegisterState<GunIntro>(typeof(BossArado));
		TFSM.Instance.RegisterState<GunAlive>(typeof(BossArado));
		TFSM.Instance.RegisterState<GunOutro>(typeof(BossArado));
		TFSM.Instance.RegisterState<SwitchWeapon>(typeof(BossArado));
		TFSM.Instance.RegisterState<Die>(typeof(BossArado));

		Messenger.Broadcast<GameObject>("BossSpawn", gameObject);

		//Set Entry State
		AlterState(typeof(RocketIntro));

		// starts executing states on this object
		CoroutineManager.StartCoroutine(ExecuteFSM());

	}

	/// <summary>
	/// Returns IEnumerable for CoroutineManager. The first Execute runs immediately, then once per
	/// 0.15 seconds until the flag is cleared.
	/// </summary>
	IEnumerable ExecuteFSM() {

		fsmIsRunning = true;

		while (fsmIsRunning) {

			// executes logic on the current state if any is set
			TFSM.Instance.Execute(this);

			// waits a short interval before running the state again
			yield return new CoroutineManager.WaitForSeconds(0.15f);

		}

	}

	/// <summary>
	/// Also invoked by iTween oncomplete callbacks through its name string with a Type as
	/// oncompleteparams, so renaming it or changing its parameter breaks those transitions.
	/// </summary>
	void AlterState(Type nextState) {

		//Overrides the old state with a new state
		TFSM.Instance.SetState(this, nextState);

	}

	//AI States---------------------------

	//Common------------------------------ 
 
	void DestroyThis() {
		// Oncomplete target of Die's fall; BossRemove is broadcast before the object is destroyed.
		Messenger.Broadcast<GameObject>("BossRemove", gameObject);
		Destroy(gameObject);
	}

	/// <summary>
	/// Enters Die first, then broadcasts BossDie.
	/// </summary>
	protected override void EnemyDies() {
		AlterState(typeof(Die));
		Messenger.Broadcast<GameObject>("BossDie", gameObject);
	}
	 
	/// <summary>
	/// Picks a side at random and places the boss 10 units outside the movement limit, 5 behind the
	/// origin and banked 60 degrees. It then flies linearly toward x = origin ± 6, z = origin + 10
	/// at a random height within half the heightLimit. With the fallback values the left side
	/// starts at x = -19 and heads to x = -6.
	/// </summary>
	public class RocketIntro : TFSMState {

		public override void PrepareToExecute(ITFSMClient obj) {

			BossArado bo = obj as BossArado;

			float movementLimit;
			float heightLimit;
			float originPosX;
			float originPosY;
			float originPosZ;

			if(bo.levelData.playerObject) {

				movementLimit = bo.levelData.playerData.movementLimit;
				heightLimit = bo.levelData.playerData.heightLimit;
				originPosX = bo.levelData.playerData.originPos.x;
				originPosY = bo.levelData.playerData.originPos.y;
				originPosZ = bo.levelData.playerData.originPos.z;

			}

			else {

				// Fallback limits used when the level has no player object, centred on the world
				// origin.
				movementLimit = 9;
				heightLimit = 4;
				originPosX = 0;
				originPosY = 0;
				originPosZ = 0;
				
			}

			if(UnityEngine.Random.value > 0.5f) {

				bo.transform.position = new Vector3(originPosX-movementLimit-10, originPosY, originPosZ-5);
				bo.transform.eulerAngles = new Vector3(0, 0, -60);

				iTween.MoveTo(bo.gameObject, iTween.Hash("x", originPosX-6, "z", originPosZ+10, "y", UnityEngine.Random.Range(originPosY-heightLimit/2, originPosY+heightLimit/2), "speed", bo.speed, "easetype", iTween.EaseType.linear));
				// The 3-second rotation, not the speed-based move, triggers RocketAlive, so the
				// phase change does not wait for the move to finish.
				iTween.RotateTo(bo.gameObject, iTween.Hash("z", 0f, "time", 3f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "AlterState", "oncompleteparams", typeof(RocketAlive)));

			}
			else {

				bo.transform.position = new Vector3(originPosX+movementLimit+10, originPosY, originPosZ-5);
				bo.transform.eulerAngles = new Vector3(0, 0, 60);

				iTween.MoveTo(bo.gameObject, iTween.Hash("x", originPosX+6, "z", originPosZ+10, "y", UnityEngine.Random.Range(originPosY-heightLimit/2, originPosY+heightLimit/2), "speed", bo.speed, "easetype", iTween.EaseType.linear));
				iTween.RotateTo(bo.gameObject, iTween.Hash("z", 0f, "time", 3f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "AlterState", "oncompleteparams", typeof(RocketAlive)));

			}

			AudioController.Play("Arado Intro");

		}

		/// <summary>
		/// Returning null keeps the state; the iTween callback does the transition.
		/// </summary>
		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			
			return null;

		}

	}

	/// <summary>
	/// Flies forward to z = origin + 60 at speed while RocketTimer fires, then arrival switches to
	/// RocketOutro.
	/// </summary>
	public class RocketAlive : TFSMState {

		public override void PrepareToExecute(ITFSMClient obj) {

			BossArado bo = obj as BossArado;

			float originPosZ;

			if(bo.levelData.playerObject) {

				originPosZ = bo.levelData.playerData.originPos.z;

			}

			else {

				originPosZ = 0;
				
			}

			iTween.MoveTo(bo.gameObject, iTween.Hash("z", originPosZ+60, "speed", bo.speed, "easetype", iTween.EaseType.linear, "oncomplete", "AlterState", "oncompleteparams", typeof(RocketOutro)));

			CoroutineManager.StartCoroutine(bo.RocketTimer());

		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			
			BossArado bo = obj as BossArado;

			// Replaces the whole rotation with a roll of sin(time·6) degrees, so it rocks within
			// ±1 degree about once a second.
			bo.myTransform.eulerAngles = Vector3.forward * Mathf.Sin(Time.time*6);

			return null;

		}

		/// <summary>
		/// Stops the rocket loop after its current wait.
		/// </summary>
		public override void ExecutionDone(ITFSMClient obj) {
			BossArado bo = obj as BossArado;

			bo.rocketTimerIsRunning = false;
		}
	}

	/// <summary>
	/// Exits toward whichever side of the origin it is on. For example, at x = -6 it moves to x =
	/// -21 and banks +45 while reaching z = origin + 90 in 2 seconds.
	/// </summary>
	public class RocketOutro : TFSMState {

		public override void PrepareToExecute(ITFSMClient obj) {

			BossArado bo = obj as BossArado;

			float originPosX;
			float originPosZ;

			if(bo.levelData.playerObject) {

				originPosX = bo.levelData.playerData.originPos.x;
				originPosZ = bo.levelData.playerData.originPos.z;


			}

			else {

				originPosX = 0;
				originPosZ = 0;
				
			}

			if(bo.transform.position.x < originPosX) {
				iTween.MoveTo(bo.gameObject, iTween.Hash("z", originPosZ+90, "x", bo.transform.position.x-15, "time", 2f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "AlterState", "oncompleteparams", typeof(SwitchWeapon)));
				iTween.RotateTo(bo.gameObject, iTween.Hash("z", 45f, "time", 2f, "easetype", iTween.EaseType.linear));
			}
			else {
				iTween.MoveTo(bo.gameObject, iTween.Hash("z", originPosZ+90, "x", bo.transform.position.x+15, "time", 2f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "AlterState", "oncompleteparams", typeof(SwitchWeapon)));
				iTween.RotateTo(bo.gameObject, iTween.Hash("z", -45f, "time", 2f, "easetype", iTween.EaseType.linear));
			}

		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			
			return null;

		}

	}

	public class SwitchWeapon : TFSMState {

		/// <summary>
		/// Static, so the 4-second pause is shared by every SwitchWeapon instance.
		/// </summary>
		private static float finishDelay = 4f;

		public override void PrepareToExecute(ITFSMClient obj) {
			
			BossArado bo = obj as BossArado;
			bo.startSwitchWeapon = Time.time;

		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			
			BossArado bo = obj as BossArado;

			// startSwitchWeapon is written in PrepareToExecute, so here it holds the time this
			// switch began. Because the FSM polls every 0.15 seconds, the switch lasts at least 4
			// seconds and up to about 4.15.
			if(Time.time > bo.startSwitchWeapon+finishDelay) {

				// After a rocket exit the gun phase follows; after anything else, which here is
				// GunOutro, the rocket phase starts again. previousState is written only through
				// the PreviousState setter.
				if(bo.previousState.GetType() == typeof(RocketOutro))
					return typeof(GunIntro);
				else
					return typeof(RocketIntro);

			}

			else

				return null;

		}

	}

	/// <summary>
	/// Spawns 90 units ahead of the origin, facing back with yaw 180, at a random x within half the
	/// movementLimit and a random y within half the heightLimit. It glides to z = origin + 60 in 2
	/// seconds, then enters GunAlive. With the fallback values, x lies in [-4.5, 4.5] and y in [-2,
	/// 2].
	/// </summary>
	public class GunIntro : TFSMState {

		public override void PrepareToExecute(ITFSMClient obj) {

			BossArado bo = obj as BossArado;

			Vector3 originPos;
			float movementLimit;
			float heightLimit;

			if(bo.levelData.playerObject) {

				originPos = bo.levelData.playerData.originPos;
				movementLimit = bo.levelData.playerData.movementLimit;
				heightLimit = bo.levelData.playerData.heightLimit;

			}

			else {

				originPos = new Vector3(0, 0, 0);
				movementLimit = 9;
				heightLimit = 4;
				
			}

			bo.transform.position = new Vector3(UnityEngine.Random.Range(originPos.x- movementLimit/2, originPos.x+ movementLimit/2), UnityEngine.Random.Range(originPos.y- heightLimit/2, originPos.y+ heightLimit/2), originPos.z) + Vector3.forward*90;
			bo.transform.eulerAngles = new Vector3(0, 180, 0);
			iTween.MoveTo(bo.gameObject, iTween.Hash("z", originPos.z+ 60, "time", 2f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "AlterState", "oncompleteparams", typeof(GunAlive)));

		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			
			return null;

		}

	}

	/// <summary>
	/// Flies toward the player to z = origin + 10 while GunTimer fires, then enters GunOutro.
	/// </summary>
	public class GunAlive : TFSMState {

		public override void PrepareToExecute(ITFSMClient obj) {

			BossArado bo = obj as BossArado;

			float originPosZ;

			if(bo.levelData.playerObject) {

				originPosZ = bo.levelData.playerData.originPos.z;

			}

			else {

				originPosZ = 0;
				
			}

			iTween.MoveTo(bo.gameObject, iTween.Hash("z", originPosZ+10, "speed", bo.speed, "easetype", iTween.EaseType.linear, "oncomplete", "AlterState", "oncompleteparams", typeof(GunOutro)));

			CoroutineManager.StartCoroutine(bo.GunTimer());

		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			
			BossArado bo = obj as BossArado;

			// Same roll wobble as RocketAlive but keeps yaw 180 so the boss stays facing the
			// player.
			bo.myTransform.eulerAngles = new Vector3(0, 180, Mathf.Sin(Time.time*6));

			return null;

		}

		public override void ExecutionDone(ITFSMClient obj) {
			BossArado bo = obj as BossArado;

			bo.gunTimerIsRunning = false;
		}
	}

	/// <summary>
	/// Dives to z = origin - 5 and y = origin - 10, then hands over to SwitchWeapon.
	/// </summary>
	public class GunOutro : TFSMState {

		public override void PrepareToExecute(ITFSMClient obj) {

			BossArado bo = obj as BossArado;

			float originPosY;
			float originPosZ;

			if(bo.levelData.playerObject) {

				originPosY = bo.levelData.playerData.originPos.y;
				originPosZ = bo.levelData.playerData.originPos.z;

			}

			else {

				originPosY = 0;
				originPosZ = 0;
				
			}

			iTween.MoveTo(bo.gameObject, iTween.Hash("z", originPosZ-5, "y", originPosY-10, "speed", bo.speed, "easetype", iTween.EaseType.linear, "oncomplete", "AlterState", "oncompleteparams", typeof(SwitchWeapon)));

		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			
			return null;

		}

	}

	/// <summary>
	/// Plays the crash. The smoke is parented to the boss so it follows the fall and OnTriggerEnter
	/// can find it. The intact mesh and propellers are hidden and the crash mesh shown, and rewards
	/// spawn at the start of the fall.
	/// </summary>
	public class Die : TFSMState {

		public override void PrepareToExecute(ITFSMClient obj) {

			BossArado bo = obj as BossArado;

			Instantiate(bo.explosion, bo.transform.position, Quaternion.identity);

			GameObject smokeClone = Instantiate(bo.smoke, bo.transform.position, Quaternion.identity) as GameObject;
			smokeClone.transform.parent = bo.transform;

			bo.baseMesh.GetComponent<MeshRenderer>().enabled = false;
			bo.crash.GetComponent<MeshRenderer>().enabled = true;

			bo.propeller1.GetComponent<MeshRenderer>().enabled = false;
			bo.propeller2.GetComponent<MeshRenderer>().enabled = false;

			GameObject debrisW = Instantiate(bo.debrisWing, bo.transform.position+bo.debrisWing.transform.localPosition, bo.transform.rotation) as GameObject;
   			// Each debris piece is removed 4 seconds after spawning.
   			Destroy(debrisW, 4);
			GameObject debrisH = Instantiate(bo.debrisHead, bo.transform.position+bo.debrisHead.transform.localPosition, bo.transform.rotation) as GameObject;
   			Destroy(debrisH, 4);
			
			Camera.mainCamera.GetComponent<CameraShake>().Shake(2, 5);

			iTween.RotateTo(bo.gameObject, iTween.Hash("x", 45f, "z", UnityEngine.Random.Range(-30f, 30f), "time", 3f, "easetype", iTween.EaseType.easeInSine));
			// The fall uses only forward.z and up.y at death. Level and facing +z it ends 20
			// further in z and 40 lower; in the gun phase, with yaw 180, forward.z is -1, so it
			// drifts 20 toward -z instead.
			iTween.MoveTo(bo.gameObject, iTween.Hash("z", bo.transform.position.z+bo.transform.forward.z*20, "y", bo.transform.position.y-bo.transform.up.y*40, "time", 6f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "DestroyThis"));

			bo.rewards.SpawnReward(bo.gameObject, bo.levelData);

		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			
			return null;

		}

	}

	//Attacks-----------------------------

	/// <summary>
	/// Timer to shoot during attack.
	/// </summary>
	private bool gunTimerIsRunning;

	/// <summary>
	/// Waits before each check, so the first burst comes roughly one cooldown after GunAlive
	/// starts, and only while the player is alive.
	/// </summary>
	IEnumerable GunTimer() {

		gunTimerIsRunning = true;

		// The player reference is taken once when the timer starts.
		Player playerData = levelData.playerData;

		float lastGun = Time.time;

		while(gunTimerIsRunning) {

			yield return new CoroutineManager.WaitForSeconds(0.25f);

			if(playerData.IsAlive() && Time.time - lastGun > gunCooldown) {

				if(gunType == 0) {
					ShootStraight(cannon2.transform);
					ShootStraight(cannon3.transform);
				}

				else if(gunType == 1) {
					ShootSpread(cannon2.transform);
					ShootSpread(cannon3.transform);
				}

				else if(gunType == 2) {
					ShootDoubleSpread(cannon2.transform);
					ShootDoubleSpread(cannon3.transform);
				}

				else if(gunType == 3) {
					// Opposite multipliers make the two cannons sweep in mirror image.
					ShootRotateStraight(cannon2.transform, 1f);
					ShootRotateStraight(cannon3.transform, -1f);
				}

				else if(gunType == 4) {
					ShootRotateSpread(cannon2.transform, -1f);
					ShootRotateSpread(cannon3.transform, 1f);
				}

				AudioController.Play("Shoot Boss");
				
				// The cooldown restarts only when a burst has been attempted.
				lastGun = Time.time;
			}
					
		}

	}

	/// <summary>
	/// Fires three bullets side by side, 2 units apart along the cannon's right axis. Euler(180, 0,
	/// 180) equals a 180-degree yaw, so every bullet flies along world -z regardless of cannon
	/// rotation.
	/// </summary>
	void ShootStraight(Transform cannon) {

		GameObject clone;

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f, Quaternion.Euler(180, 0, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f + cannon.right*-2f, Quaternion.Euler(180, 0, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f + cannon.right*2f, Quaternion.Euler(180, 0, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;		

		Instantiate(muzzle, cannon.position + cannon.forward*0.15f, Quaternion.identity);

	}

	/// <summary>
	/// Two bullets fanned ±5 degrees in yaw from the straight-back direction.
	/// </summary>
	void ShootSpread(Transform cannon) {

		GameObject clone;

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f, Quaternion.Euler(180, -5, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f, Quaternion.Euler(180, 5, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		Instantiate(muzzle, cannon.position + cannon.forward*0.15f, Quaternion.identity);

	}

	/// <summary>
	/// Four bullets in a cross: ±5 degrees of yaw and ±5 degrees of pitch around straight back.
	/// </summary>
	void ShootDoubleSpread(Transform cannon) {

		GameObject clone;

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f, Quaternion.Euler(180, -5, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f, Quaternion.Euler(180, 5, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f, Quaternion.Euler(185, 0, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f, Quaternion.Euler(175, 0, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		Instantiate(muzzle, cannon.position + cannon.forward*0.15f, Quaternion.identity);

	}

	/// <summary>
	/// The offset sweeps with time: pitch 2.5·sin(t) and yaw 10·cos(t) times multiplier. At t = 0
	/// the swept bullets leave level at ±10 degrees of yaw, alongside one straight bullet.
	/// </summary>
	void ShootRotateStraight(Transform cannon, float multiplier) {

		GameObject clone;
		Vector2 offset;

		offset = new Vector2(2.5f*Mathf.Sin(Time.time), 10*Mathf.Cos(Time.time));

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f, Quaternion.Euler(180+offset.x, multiplier*offset.y, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f, Quaternion.Euler(180+offset.x, multiplier*offset.y, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f, Quaternion.Euler(180, 0, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		Instantiate(muzzle, cannon.position + cannon.forward*0.15f, Quaternion.identity);

	}

	/// <summary>
	/// Like ShootRotateStraight with double the pitch sweep, plus two fixed bullets at ±2.5 degrees
	/// of yaw.
	/// </summary>
	void ShootRotateSpread(Transform cannon, float multiplier) {

		GameObject clone;
		Vector2 offset;

		offset = new Vector2(5*Mathf.Sin(Time.time), 10*Mathf.Cos(Time.time));

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f, Quaternion.Euler(180+offset.x, multiplier*offset.y, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f, Quaternion.Euler(180+offset.x, multiplier*offset.y, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f, Quaternion.Euler(180, -2.5f, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		clone = Instantiate(bullet, cannon.position + cannon.forward*0.5f, Quaternion.Euler(180, 2.5f, 180)) as GameObject;
		clone.GetComponent<Bullet>().damage = damage;

		Instantiate(muzzle, cannon.position + cannon.forward*0.15f, Quaternion.identity);

	}

	/// <summary>
	/// Timer to shoot during attack.
	/// </summary>
	private bool rocketTimerIsRunning;

	/// <summary>
	/// Checks before waiting, unlike GunTimer, but lastRocket starts at the current time, so the
	/// first volley still waits one cooldown.
	/// </summary>
	IEnumerable RocketTimer() {

		rocketTimerIsRunning = true;

		Player playerData = levelData.playerData;

		float lastRocket = Time.time;

		while(rocketTimerIsRunning) {

			if(playerData.IsAlive() && Time.time - lastRocket > rocketCooldown) {

				for (int i = 0; i < rocketAmmo; i++)
					ShootRocket(cannon1.transform, playerData.movementLimit, playerData.heightLimit, playerData.originPos);
				
				AudioController.Play("Missile Launch");

				lastRocket = Time.time;			

			}

			yield return new CoroutineManager.WaitForSeconds(0.25f);

		}

	}

	void ShootRocket(Transform cannon, float rangeX, float rangeY, Vector3 originPos) {

		GameObject clone;

		// The random point lies within the player's movement area around originPos.
		cannon.LookAt(originPos + new Vector3(UnityEngine.Random.Range(-rangeX, rangeX), UnityEngine.Random.Range(-rangeY, rangeY), 0));

		// LookAt has turned cannon1 itself, and the rocket takes its pitch and yaw with roll
		// dropped; the aim stays on the cannon until the next shot.
		clone = Instantiate(rocket, cannon.position + cannon.forward*0.5f, Quaternion.Euler(cannon.eulerAngles.x, cannon.eulerAngles.y, 0)) as GameObject;
		clone.GetComponentInChildren<Bullet>().damage = rocketDamage;

		Instantiate(muzzle, cannon.position + cannon.forward*0.15f, Quaternion.identity);

	}

}
