/*
 * Drives a diving enemy with a two-state machine stepped on every FixedUpdate. Alive gives it a
 * random roll wobble and a smoke trail, and flies it linearly to 10 units short of the player's
 * start z, where it destroys itself. Touching the player damages the player and drains this
 * enemy's own health by originHealth. Its EnemyDies enters Die and broadcasts "BossPartDie". Die
 * shows the crash mesh, turns on gravity, spins the wreck and destroys it when the spin ends.
 */
using UnityEngine;

public class BossKamikaze : Enemy, ITFSMClient {
	
	public Transform myTransform;
	public GameObject crash;
	public GameObject smoke, splash, debris;
	public RewardSpawn rewards;
	/// <summary>
	/// Set by the first terrain contact; after that, water no longer spawns splashes.
	/// </summary>
	private bool hitTerrain;
	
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
		TFSM.Instance.RegisterState<Alive>(typeof(BossKamikaze));
		TFSM.Instance.RegisterState<Die>(typeof(BossKamikaze));
		AlterState(typeof(Alive));
	}
	
	void FixedUpdate() {
		TFSM.Instance.Execute(this);	
	}
	
	// Alter state to next state
	void AlterState(System.Type nextState){
		TFSM.Instance.SetState(this, nextState);	
	}
	
	protected override void Start () {
		base.Start();
		myTransform = transform;
		StartFSM();
	}
	
	#region FSM functions
	
	float rotateDelay;
	float frequency;
	
	// ALIVE
	public class Alive : TFSMState {

		public Alive() {
		}
		
		public override void PrepareToExecute(ITFSMClient obj) {
			BossKamikaze boss = obj as BossKamikaze;
			// Random phase offset in seconds, so that several of these do not rock in step.
			boss.rotateDelay = Random.Range(-1f, 1f);
			// Used as the roll amplitude in degrees, not as a rate: with 20, the roll swings
			// between -20 and 20.
			boss.frequency = Random.Range(5f,50f);
			
			// The smoke sits up to 1.4 units to either side and is parented so it follows the
			// flight.
			GameObject newSmoke = Instantiate(boss.smoke, new Vector3(boss.transform.position.x+Random.Range(-1.4f,1.4f), boss.transform.position.y, boss.transform.position.z), boss.transform.rotation) as GameObject;
			newSmoke.transform.parent = boss.transform;

			float playerZPos;
			if (boss.levelData.playerObject) { playerZPos = boss.levelData.playerData.originPos.z; }
			else  { playerZPos = 0; }
			
			// The DestroyThis callback removes the enemy if it reaches the end of the flight
			// without dying.
			iTween.MoveTo(boss.gameObject, iTween.Hash("z", playerZPos-10, "speed", boss.speed, "easetype", iTween.EaseType.linear,"oncomplete", "DestroyThis"));
			AudioController.Play("Fly Intro Loud", boss.transform);
		}
		
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			BossKamikaze boss = obj as BossKamikaze;
			
			// Pitch and yaw are pinned at 0 and 180; only the z roll oscillates.
			boss.myTransform.eulerAngles = new Vector3(0, 180, Mathf.Sin((Time.time + boss.rotateDelay)*6)*boss.frequency);
			return null;
		}
		
		public override void ExecutionDone(ITFSMClient obj) {
			// Stops every tween when leaving Alive, so the flight's DestroyThis callback cannot
			// cut the crash short.
			iTween.Stop((obj as BossKamikaze).gameObject);
		}
	}
	
	// DIE
	public class Die : TFSMState {
		
		public Die() {
		}
		
		public override void PrepareToExecute(ITFSMClient obj) {
			BossKamikaze boss = obj as BossKamikaze;
			boss.baseMesh.GetComponent<MeshRenderer>().enabled = false;
		
			boss.crash.GetComponent<MeshRenderer>().enabled = true;
			
			GameObject newDebris = Instantiate(boss.debris, boss.transform.position + boss.transform.right*0.5f, boss.debris.transform.rotation) as GameObject;
			Destroy(newDebris, 3);
			
			Instantiate(boss.explosion, boss.transform.position, boss.transform.rotation);
			Camera.mainCamera.GetComponent<CameraShake>().Shake(0.5f,1);
			
			// Sets the pitch to 20 degrees and keeps the current yaw and roll.
			boss.transform.eulerAngles = new Vector3(20, boss.transform.eulerAngles.y, boss.transform.eulerAngles.z);
			
			boss.GetComponent<Rigidbody>().useGravity = true;
			// iTween's RotateBy counts in full turns, so the wreck spins twice about z over 4
			// seconds before DestroyThis.
			iTween.RotateBy(boss.gameObject, iTween.Hash("z", 2, "time", 4, "oncomplete","DestroyThis"));
			
			boss.rewards.SpawnReward(boss.gameObject, boss.levelData);
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			return null;
		}
	}
	
	#endregion
	
	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player") {
			other.GetComponent<Player>().UpdateHealth(-damage);
			UpdateHealth(-originHealth);
		} else if (other.gameObject.tag == "Water" && !hitTerrain) {
			Instantiate(splash, transform.position, Quaternion.identity);
		} else if (other.gameObject.tag == "Terrain") {
			hitTerrain = true;
			Instantiate(explosion, transform.position, Quaternion.identity);
			// The three explosions, offset by ±0.1 on x and y, stack into one larger blast at the
			// impact point.
			Instantiate(explosion, transform.position - new Vector3(0.1f,0.1f,0), Quaternion.identity);
			Instantiate(explosion, transform.position + new Vector3(0.1f,0.1f,0), Quaternion.identity);
		}
	}
	
	void DestroyThis() {
		Destroy(gameObject);
	}
	
	protected override void EnemyDies() {
		AlterState(typeof(Die));
		Messenger.Broadcast<GameObject>("BossPartDie", gameObject);
	}
}
