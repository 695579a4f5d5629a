/*
 * Runs a multi-turret boss as a state machine of Intro, Alive and Die, which TFSM steps on every
 * FixedUpdate. Intro spawns the turrets as children and flies the boss in front of the player.
 * When that move ends, its iTween callback switches the boss to Alive. Alive sends each live
 * turret the firing order picked by attackType and bobs the boss. It also counts "BossPartDie"
 * messages: losing half the turrets adds a sideways sway, and losing all of them calls EnemyDies.
 * Die swaps in the crash mesh, spawns rewards and sinks the wreck, and its final callback
 * DestroyThis broadcasts "BossRemove" and destroys the boss.
 */
using UnityEngine;

public class BossHorton : Airplane, ITFSMClient {
	
	//references
	public float sequenceDelay;
	public int numberOfTurret;
	public Transform[] turretPositions;
	/// <summary>
	/// Picks the order sent to every turret on entering Alive: 0 idles them, 1 fires straight, 2
	/// spreads to the right and 3 spreads to the left. Any other value sends nothing.
	/// </summary>
	public int attackType; // 0 = none
	/// <summary>
	/// Filled by Intro with one slot per turret. Unity's object check makes the slot of a destroyed
	/// turret test false in Alive.
	/// </summary>
	[HideInInspector] public GameObject[] turrets;
	public GameObject turret;
	public GameObject crash;
	public GameObject debris;
	public RewardSpawn rewards;
	
	Transform myTransform;
	/// <summary>
	/// Counts "BossPartDie" messages received while Alive. It is compared with numberOfTurret for
	/// the half and full thresholds.
	/// </summary>
	int destroyedTurret;
	
// FSM stock functions
	TFSMState currentState, previousState;
	
	public TFSMState CurrentState {
		get {
			return currentState;
		}
		set {
			currentState = value;
		}		
	}
	public TFSMState PreviousState {
		get {
			return previousState;
		}
		set {
			previousState = value;
		}		
	}
	
	void StartFSM() {
		TFSM.Instance.RegisterState<Intro>(typeof(BossHorton));
		TFSM.Instance.RegisterState<Alive>(typeof(BossHorton));
		TFSM.Instance.RegisterState<Die>(typeof(BossHorton));
		AlterState(typeof(Intro));
	}
	
	void FixedUpdate() {
		TFSM.Instance.Execute(this);	
	}
	
	// Alter state to next state
	void AlterState(System.Type nextState){
		TFSM.Instance.SetState(this, nextState);	
	}

	void Start () {
		myTransform = transform;
		turrets = new GameObject[numberOfTurret];
		destroyedTurret = 0;
		// StartFSM runs last because Intro and Alive read turrets and myTransform, which must
		// already be set.
		StartFSM();
	}
	
	#region FSM functions

	//INTRO
	public class Intro : TFSMState {
		
		public Intro() {
		}
		
		public override void PrepareToExecute(ITFSMClient obj){
			BossHorton boss = obj as BossHorton;
			
			// instantiate turrets
			for (int i = 0; i < boss.numberOfTurret; i++)
			{
				Transform pos = boss.turretPositions[i];
				GameObject newTurret = Instantiate(boss.turret, pos.position, pos.rotation) as GameObject;
				newTurret.name = pos.name.ToUpper();
				// Parenting to the boss lets OnBossPartDie find this boss from a dying turret's
				// parent. It also lets the child loops in Die reach the turret.
				newTurret.transform.parent = boss.transform;
				boss.turrets[i] = newTurret;
			}
			
			if (boss.numberOfTurret > boss.turretPositions.Length) {
				Debug.LogError("Number of turrets is larger than the available positions");
			}
			
			float playerZPos;
			float playerYPos;
			// Without a player object, the approach targets 0 on both y and z.
			if (boss.levelData.playerObject) {
				playerZPos = boss.levelData.playerData.originPos.z; 
				playerYPos = boss.levelData.playerData.originPos.y;
			} else  {
				playerZPos = 0;
				playerYPos = 0;
			}
			// Moves at boss.speed to 25 units past the player's start z, level with it. iTween
			// then calls AlterState(typeof(Alive)) on this object through SendMessage, and that
			// call is how Intro ends.
			iTween.MoveTo(boss.gameObject, iTween.Hash("z", playerZPos+25, "y", playerYPos, "speed", boss.speed, "easetype", iTween.EaseType.linear, "oncomplete", "AlterState", "oncompleteparams", typeof(Alive)));
			Camera.mainCamera.GetComponent<CameraShake>().Shake(2,7);
			AudioController.Play("Horton Intro");
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			// Intro has no per-tick work; leaving it depends on the tween callback above.
			return null;
		}
	}
	
	//ALIVE
	public class Alive : TFSMState {
		public Alive() {
		}
		
		public override void PrepareToExecute(ITFSMClient obj){
			BossHorton boss = obj as BossHorton;
			
			// The handler is added on entry and removed in ExecutionDone, so turret deaths are
			// counted only while Alive.
			Messenger.AddListener<GameObject>("BossPartDie", OnBossPartDie);
			// Sets the height to 0 and keeps x and z; the bob in ExecuteStateLogic then oscillates
			// around this height.
			boss.gameObject.transform.position = new Vector3(boss.myTransform.position.x, 0, boss.myTransform.position.z);
			
			for (int i = 0; i < boss.numberOfTurret; i++) {
				
				switch (boss.attackType) 
				{
					case 0 : //idle
						// Skips turrets that are already destroyed or in their Die state, so a
						// dead turret is not pulled back into firing.
						if (boss.turrets[i] && boss.turrets[i].GetComponent<BossTurret>().CurrentState.GetType() != typeof(BossTurret.Die)) {
							boss.turrets[i].SendMessage("AlterState",typeof(BossTurret.Idle));
						}
					break;
					case 1 : //shoot straight
						if (boss.turrets[i] && boss.turrets[i].GetComponent<BossTurret>().CurrentState.GetType() != typeof(BossTurret.Die)) {
							boss.turrets[i].SendMessage("AlterState",typeof(BossTurret.ShootStraight));
						}
					break;
					case 2 : //spread to right
						if (boss.turrets[i] && boss.turrets[i].GetComponent<BossTurret>().CurrentState.GetType() != typeof(BossTurret.Die)) {
							boss.turrets[i].SendMessage("AlterState",typeof(BossTurret.SpreadToRight));
						}
					break;
					case 3 : //spread to left
						if (boss.turrets[i] && boss.turrets[i].GetComponent<BossTurret>().CurrentState.GetType() != typeof(BossTurret.Die)) {
							boss.turrets[i].SendMessage("AlterState",typeof(BossTurret.SpreadToLeft));
						}
					break;
				}
			}
			
			Messenger.Broadcast<GameObject>("BossSpawn", boss.gameObject);
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			BossHorton boss = obj as BossHorton;
			
			if (boss.halfDestroyed) {
				// Both sines are zero at halfDestroyTime, so the sway starts from rest. It then
				// grows into an irregular side-to-side drift of at most 5 units per second.
				float mySpeed = Mathf.Sin((Time.time - boss.halfDestroyTime)*2) * Mathf.Sin(Time.time-boss.halfDestroyTime)*5*Time.deltaTime;
				boss.myTransform.Translate(new Vector3(mySpeed,Mathf.Sin(Time.time*2)*0.5f*Time.deltaTime,0));
			} else {
				// The vertical bob is sin(2t)*0.5 units per second, so it moves at most half a
				// unit per second up or down.
				boss.myTransform.Translate(new Vector3(0,Mathf.Sin(Time.time*2)*0.5f*Time.deltaTime,0));
			}
			
			// Each Euler angle becomes a component of the unit forward vector times sin(3t), so
			// the tilt stays within one degree on every axis.
			boss.myTransform.eulerAngles = boss.myTransform.forward * Mathf.Sin(Time.time*3) ;
			
			return null;	
		}
		
		public override void ExecutionDone(ITFSMClient obj) {
			Messenger.RemoveListener<GameObject>("BossPartDie", OnBossPartDie);
		}
		
		void OnBossPartDie(GameObject bossObj) {
			// The boss is found from the dying part's parent, not from the state object, so the
			// part must be a direct child of a BossHorton.
			BossHorton boss = bossObj.transform.parent.GetComponent<BossHorton>();
			boss.destroyedTurret++;
			
			// Uses integer division. With 5 turrets, the sway starts at the 2nd loss (5/2 = 2).
			// With 1 turret the threshold is 0, which is never matched because the count is
			// already 1.
			if (boss.destroyedTurret == (boss.numberOfTurret/2)) { //half destroyed
				boss.halfDestroyed = true;
				boss.halfDestroyTime = Time.time;
			}
			
			if ( boss.destroyedTurret == boss.numberOfTurret ) {
				//dies
				boss.EnemyDies();
			}
		}
	}
	
	/// <summary>
	/// Set in OnBossPartDie and never cleared; once true, Alive uses the swaying movement.
	/// </summary>
	bool halfDestroyed;
	float halfDestroyTime;
	/// <summary>
	/// Time of the last explosion burst in Die; explosionInterval is the gap between bursts in
	/// seconds.
	/// </summary>
	float lastExplosion;
	float explosionInterval = 0.3f;
	
	//DIE
	public class Die : TFSMState {
		
		public Die() {
		}
		
		public override void PrepareToExecute(ITFSMClient obj){
			BossHorton boss = obj as BossHorton;
			// Backdated by one interval so the first burst fires on the first Die tick after time
			// has moved on.
			boss.lastExplosion = Time.time - boss.explosionInterval;
			
			boss.baseMesh.GetComponent<MeshRenderer>().enabled = false;
			boss.crash.GetComponent<MeshRenderer>().enabled = true;
			boss.crash.GetComponent<BoxCollider>().enabled = true;
			
			// Debris appears 5 units to the boss's right and is removed after 4 seconds.
			GameObject newDebris = Instantiate(boss.debris, boss.transform.position + boss.transform.right*5, Quaternion.Euler(new Vector3(270,180,0))) as GameObject;
			Destroy(newDebris, 4);
			
			Camera.mainCamera.GetComponent<CameraShake>().Shake(2,6);
			
			float playerYPos;
			float playerZPos;
			if (boss.levelData.playerObject) {
				playerYPos = boss.levelData.playerData.originPos.y; 
				playerZPos = boss.levelData.playerData.originPos.z;
			} else  {
				playerYPos = 0;
				playerZPos = 0;
			}
			
			iTween.RotateTo(boss.gameObject, iTween.Hash("z", 45, "x", -15, "time", 5, "easetype", iTween.EaseType.linear));
			// Over 6 seconds the wreck drops to 15 units below the player's start and 5 units
			// short of it on z. iTween then calls DestroyThis.
			iTween.MoveTo(boss.gameObject, iTween.Hash("z", playerZPos-5 , "y", playerYPos-15, "time", 6, "easetype", iTween.EaseType.linear, "oncomplete", "DestroyThis"));
			
			foreach (Transform child in boss.myTransform) {
				// Unity names clones with "(Clone)", and dying turrets parent their smoke to this
				// boss, so this stops those trails.
				if (child.name == "Smoke(Clone)") {
					child.GetComponent<ParticleEmitter>().emit = false;
				}
			}
			
			boss.rewards.SpawnReward(boss.gameObject, boss.levelData);
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			BossHorton boss = obj as BossHorton;
			
			// Fires one burst per interval. Each child whose name starts with "turret" gets an
			// explosion within ±2 on x and ±1 on y and z. lastExplosion advances only if such a
			// child exists.
			if (Time.time - boss.lastExplosion > boss.explosionInterval) {
				foreach (Transform child in boss.myTransform) {
					if (child.name.StartsWith("turret")) {
						Instantiate(boss.explosion, child.position + new Vector3(Random.Range(-2f, 2f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)), child.rotation);
						boss.lastExplosion = Time.time;
					}
				}
			}
			
			return null;
		}
	}
	
	#endregion FSM functions
	
	//self function
	void DestroyThis() {
		// Listeners hear "BossRemove" before the object is destroyed.
		Messenger.Broadcast<GameObject>("BossRemove", gameObject);
		Destroy(gameObject);
	}
	
	void EnemyDies() {
		// Enters Die before broadcasting "BossDie", so listeners see the boss already in its crash
		// state.
		AlterState(typeof(Die));
		Messenger.Broadcast<GameObject>("BossDie", gameObject);
	}
}
