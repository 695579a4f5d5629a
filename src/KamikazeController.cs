/*
 * Spawns maxWave waves of kamikaze planes in formations, then removes itself, announcing its life
 * through BossSpawn, BossDie and BossRemove broadcasts. FixedUpdate polls the TFSM every physics
 * step. Idle spaces waves by waveDelay and picks a formation, SpawnPlane releases that formation
 * one layer per spawnInterval, and DestroyController waits before granting the reward. The states
 * share data only through this controller's private fields.
 */
using UnityEngine;

public class KamikazeController : MonoBehaviour, ITFSMClient {	
	public float waveDelay;
	public int maxWave;
	public float spawnInterval;
	/// <summary>
	/// 0 picks any of formations 0-4 at random, 1 picks 1 or 2 (Random.Range on ints excludes the
	/// upper bound), and any other value is used directly as the formation id.
	/// </summary>
	public int overrideFormation;
	public GameObject kamikazePlane;
	public RewardSpawn rewards;
	private LevelInfo levelData;
	
    private float lastWave;
    private int curWave;
    private int formationId;
	
	//TFSM required
	private TFSMState currentState;
	private TFSMState previousState;
	
	private float lastSpawn;
	private int maxLayer;
	private int layerCount;
	private float startDestroyTick;
	
	void Awake() {
		levelData = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelInfo>();
	}
	
	// Use this for initialization
	void Start () {
		curWave = 1;
		// Set back by waveDelay so the first wave starts on the first tick rather than after a
		// full delay.
		lastWave = Time.time-waveDelay;
		formationId = 0;
		
		StartFSM();
	}
	
	public TFSMState CurrentState {
		get { return currentState; }
		set { currentState = value; }
	}
	
	public TFSMState PreviousState {
		get { return previousState; }
		set { previousState = value; }
	}
	
	void StartFSM() {
		TFSM.Instance.RegisterState<Idle>(this.GetType());
		TFSM.Instance.RegisterState<SpawnPlane>(this.GetType());
		TFSM.Instance.RegisterState<DestroyController>(this.GetType());
		Messenger.Broadcast<GameObject>("BossSpawn", gameObject);
		AlterState(typeof(Idle));
	}
	
	void AlterState(System.Type nextState) {
		TFSM.Instance.SetState(this, nextState);
	}
	
	void FixedUpdate () {
		TFSM.Instance.Execute(this);
	}

	public class Idle : TFSMState {
		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			KamikazeController kamikaze = obj as KamikazeController;
			//Increment Wave
			if (kamikaze.curWave <= kamikaze.maxWave) {
				// lastWave is stamped when a wave begins, not when its last layer spawns, so a
				// wave that takes longer than waveDelay is followed at once by the next.
				if ((Time.time > kamikaze.lastWave + kamikaze.waveDelay)) {
					kamikaze.curWave++;
					if (kamikaze.overrideFormation == 0) {
						kamikaze.formationId = Random.Range (0, 5);
					}
					else if (kamikaze.overrideFormation == 1) {
						kamikaze.formationId = Random.Range (1, 3);
					}
					else {
						kamikaze.formationId = kamikaze.overrideFormation;
					}
					kamikaze.lastWave = Time.time;
					return typeof(SpawnPlane);
				}
			}
			//Last Wave, Destroy and Exit
			else {
				return typeof(DestroyController);
			}
			
			return null;
		}
	}
	
	public class SpawnPlane : TFSMState {
		/// <summary>
		/// Static, so all controllers share it; it keeps the last movementLimit read while the
		/// player was alive, or 9 if none was read.
		/// </summary>
		static float movementLimit = 9;
		public override void PrepareToExecute(ITFSMClient obj) {
			KamikazeController kamikaze = (KamikazeController) obj;
			
			kamikaze.layerCount = 0;
			kamikaze.lastSpawn = Time.time - kamikaze.spawnInterval;
			
			Player player = kamikaze.levelData.playerData;
			if (player.IsAlive()) {
				movementLimit = player.movementLimit;
			}
			
			// Layers per formation: flank left and right 3, wedge 4, square 2, random 8.
			switch (kamikaze.formationId) {
				case 0:
					kamikaze.maxLayer = 3;
					break;
				case 1:
					kamikaze.maxLayer = 3;
					break;
				case 2:
					kamikaze.maxLayer = 4;
					break;
				case 3:
					kamikaze.maxLayer = 2;
					break;
				case 4:
					kamikaze.maxLayer = 8;
					break;
				default:
				    Debug.LogError("No such formation Id");
				    break;
			}
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			KamikazeController kamikaze = (KamikazeController) obj;
			if (kamikaze.layerCount >= kamikaze.maxLayer) {
				return typeof(Idle);
			}
			
			// The height is drawn from the player's starting y plus or minus heightLimit and added
			// to the controller's own y; one draw is shared by every plane in the layer.
			var randomHeight = Random.Range(kamikaze.levelData.playerData.originPos.y-kamikaze.levelData.playerData.heightLimit,
			                               kamikaze.levelData.playerData.originPos.y+kamikaze.levelData.playerData.heightLimit);
			
			if ((Time.time > kamikaze.lastSpawn + kamikaze.spawnInterval) && kamikaze.layerCount < kamikaze.maxLayer) {
				switch (kamikaze.formationId) {
					case 0:
						FlankLeft(kamikaze, randomHeight);
						break;
					case 1:
						FlankRight(kamikaze, randomHeight);
						break;
					case 2:
						Wedge (kamikaze, randomHeight);
						break;
					case 3:
						Square (kamikaze, randomHeight);
						break;
					case 4:
						RandomSpawn(kamikaze, randomHeight);
						break;
					default:
					    Debug.LogError("No such formation Id");
					    break;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// One plane per layer, each layer further along +x; e.g. layer 3 sits 7.5 to 12 units from
		/// the controller.
		/// </summary>
		void FlankLeft (KamikazeController controller, float randomHeight) {
			controller.layerCount++;
			Spawn(controller, 
					new Vector3(
						controller.transform.position.x + (controller.layerCount * Random.Range(2.5f, 4f)),
						controller.transform.position.y + randomHeight,
						controller.transform.position.z
					),
					Quaternion.Euler(0f, 180f, 0f)
				);
		}
		
		void FlankRight (KamikazeController controller, float randomHeight) {
			controller.layerCount++;
			Spawn(controller, 
					new Vector3(
						controller.transform.position.x - (controller.layerCount * Random.Range(2.5f, 4f)),
						controller.transform.position.y + randomHeight,
						controller.transform.position.z
					),
					Quaternion.Euler(0f, 180f, 0f)
				);
		}
		
		/// <summary>
		/// Layer 1 is a single lead plane at the controller's exact position with no height offset.
		/// Layers 2-4 each add one plane per side at layerCount × 2-4 units, drawn separately per
		/// side, for 7 planes in all.
		/// </summary>
		void Wedge (KamikazeController controller, float randomHeight) {
			controller.layerCount++;
			if (controller.layerCount == 1) {
				Spawn(controller, controller.transform.position, Quaternion.Euler(0f, 180f, 0f));
			}
			else {
				Spawn(controller, 
						new Vector3(
							controller.transform.position.x - (controller.layerCount * Random.Range(2f, 4f)),
							controller.transform.position.y + randomHeight,
							controller.transform.position.z
						),
						Quaternion.Euler(0f, 180f, 0f)
					);
				Spawn(controller, 
						new Vector3(
							controller.transform.position.x + (controller.layerCount * Random.Range(2f, 4f)),
							controller.transform.position.y + randomHeight,
							controller.transform.position.z
						),
						Quaternion.Euler(0f, 180f, 0f)
					);
			}
		}
		
		/// <summary>
		/// Four planes per layer at one height: an inner pair 2-4 units and an outer pair 4-6 units
		/// either side, giving 8 planes over its two layers.
		/// </summary>
		void Square (KamikazeController controller, float randomHeight) {
			controller.layerCount++;
			Spawn(controller, 
					new Vector3(
						controller.transform.position.x - (Random.Range(2f, 4f)),
						controller.transform.position.y + randomHeight,
						controller.transform.position.z
					),
					Quaternion.Euler(0f, 180f, 0f)
				);
			Spawn(controller, 
					new Vector3(
						controller.transform.position.x + (Random.Range(2f, 4f)),
						controller.transform.position.y + randomHeight,
						controller.transform.position.z
					),
					Quaternion.Euler(0f, 180f, 0f)
				);
			Spawn(controller, 
					new Vector3(
						controller.transform.position.x - (Random.Range(4f, 6f)),
						controller.transform.position.y + randomHeight,
						controller.transform.position.z
					),
					Quaternion.Euler(0f, 180f, 0f)
				);
			Spawn(controller, 
					new Vector3(
						controller.transform.position.x + (Random.Range(4f, 6f)),
						controller.transform.position.y + randomHeight,
						controller.transform.position.z
					),
					Quaternion.Euler(0f, 180f, 0f)
				);
		}
		
		/// <summary>
		/// One plane per layer, anywhere within ±movementLimit of the controller's x.
		/// </summary>
		void RandomSpawn (KamikazeController controller, float randomHeight) {
			controller.layerCount++;
			Spawn(controller, 
					new Vector3(
						controller.transform.position.x + Random.Range(-movementLimit, movementLimit),
						controller.transform.position.y + randomHeight,
						controller.transform.position.z
					),
					Quaternion.Euler(0f, 180f, 0f)
				);
		}
		
		/// <summary>
		/// Each spawn stamps lastSpawn, which gates the next layer; a layer of several planes
		/// stamps it repeatedly within the same tick.
		/// </summary>
		void Spawn (KamikazeController controller, Vector3 position, Quaternion rotation) {
			Instantiate(controller.kamikazePlane, position,	rotation);
			controller.lastSpawn = Time.time;
		}
	}
    
    public class DestroyController : TFSMState {
    	static float finishDelay = 3.5f;
    	/// <summary>
    	/// BossDie goes out on entry, while the reward and the removal wait for finishDelay.
    	/// </summary>
    	public override void PrepareToExecute(ITFSMClient obj) {
    		KamikazeController kamikaze = obj as KamikazeController;
    		kamikaze.startDestroyTick = Time.time;
			Messenger.Broadcast<GameObject>("BossDie", kamikaze.gameObject);
    	}
		public override System.Type ExecuteStateLogic (ITFSMClient obj) {
			KamikazeController kamikaze = obj as KamikazeController;
			if (Time.time > kamikaze.startDestroyTick + finishDelay) {
				return typeof(Idle);
			}
			return null;
		}
		/// <summary>
		/// Spawns the reward at the controller and broadcasts BossRemove before destroying the
		/// object, so both still see a live gameObject.
		/// </summary>
		public override void ExecutionDone(ITFSMClient obj) {
			KamikazeController controller = obj as KamikazeController;
			controller.rewards.SpawnReward(controller.gameObject, controller.levelData);
			Messenger.Broadcast<GameObject>("BossRemove", controller.gameObject);
    		Destroy(controller.gameObject);
    	}
    }
}
