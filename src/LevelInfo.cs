using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// In-game controller on the object tagged "GameController". It gathers the saved data, spawns the
/// player, runs the intro, the tutorial, the waves of regular enemies and the bosses, freezes time
/// on pause and opens the game-over screen after the player's death or a quit.
/// </summary>
public class LevelInfo : MonoBehaviour, ITFSMClient
{
	// Player prefabs indexed by CurrentScore.selectedPilot: US, RUS, UK, French, Korea.
	public GameObject[] playerPrefabs;
	public Vector3 playerSpawn;
	// Inactive until the run ends; activating it starts GameOverController.
	public GameObject gameOverScreen;
	// Seconds from the end of the run to the game-over screen, so the crash can be seen.
	public float gameOverDelay = 3f;
	// No table holds a wave's length, so regular enemies spawn for this many seconds, then the
	// boss comes once the screen is clear.
	public float waveDuration = 30f;
	// Seconds before each tutorial pop-up shows.
	public float tutorialStepDelay = 1f;
	
	[HideInInspector]
	public GameObject playerObject;
	[HideInInspector]
	public Player playerData;
	[HideInInspector]
	public ArmoryStatus armoryData;
	[HideInInspector]
	public PlayerRecords recordsData;
	[HideInInspector]
	public SavedOptions optionsData;
	[HideInInspector]
	public SavedMissions missionsData;
	[HideInInspector]
	public CurrentScore scoreData;
	[HideInInspector]
	public GUIInterface guiData;
	[HideInInspector]
	public bool isPaused;
	
	private EnemyStats enemyStats;
	private MissionsController missionsController;
	private bool introDone, bossRemoved, gameOverShown;
	private float waveStartTime, endTime;
	private float[] nextSpawnTime;
	private int tutorialShown;
	private List<GameObject> enemiesOnScreen = new List<GameObject>();
	
	private TFSMState currentState;
	public TFSMState CurrentState {
		get{ return currentState; }
		set{ currentState = value; }
	}
	
	private TFSMState previousState;
	public TFSMState PreviousState {
		get{ return previousState; }
		set{ previousState = value; }
	}
	
	/// <summary>
	/// Everything other scripts read from their own Awake or Start is set here.
	/// </summary>
	private void Awake()
	{
		GameObject savedGame = GameObject.FindGameObjectWithTag("Saved Game");
		armoryData = savedGame.GetComponent<ArmoryStatus>();
		recordsData = savedGame.GetComponent<PlayerRecords>();
		optionsData = savedGame.GetComponent<SavedOptions>();
		missionsData = savedGame.GetComponent<SavedMissions>();
		scoreData = GameObject.FindGameObjectWithTag("Score").GetComponent<CurrentScore>();
		guiData = GameObject.FindGameObjectWithTag("GUI").GetComponent<GUIInterface>();
		guiData.levelData = this;
		enemyStats = GetComponent<EnemyStats>();
		missionsController = GetComponent<MissionsController>();
		
		// The instance keeps the prefab's name, which the missions check for the pilot.
		playerObject = Instantiate(playerPrefabs[scoreData.selectedPilot], playerSpawn, Quaternion.identity) as GameObject;
		playerData = playerObject.GetComponent<Player>();
		
		Player.Idle.controlType = scoreData.selectedControl;
		Player.Idle.gameMode = scoreData.selectedMode;
		Player.Idle.analogPad = guiData.joystickLeft.GetComponent<Joystick>();
		Player.Idle.fireButton = guiData.joystickRight.GetComponent<Joystick>();
		
		// The joysticks exist only for control scheme 0.
		if(scoreData.selectedControl != 0)
		{
			guiData.joystickLeft.active = false;
			guiData.joystickRight.active = false;
		}
	}
	
	private void Start()
	{
		TFSM.Instance.RegisterState<Intro>(typeof(LevelInfo));
		TFSM.Instance.RegisterState<Tutorial>(typeof(LevelInfo));
		TFSM.Instance.RegisterState<Wave>(typeof(LevelInfo));
		TFSM.Instance.RegisterState<SpawnBoss>(typeof(LevelInfo));
		TFSM.Instance.RegisterState<GameOver>(typeof(LevelInfo));
		TFSM.Instance.SetState(this, typeof(Intro));
	}
	
	private void Update()
	{
		TFSM.Instance.Execute(this);
	}
	
	private void OnEnable()
	{
		Messenger.AddListener("GameIntroDone", OnGameIntroDone);
		Messenger.AddListener<GameObject>("PlayerDie", OnPlayerDie);
		Messenger.AddListener("EndingGame", OnEndingGame);
		Messenger.AddListener<bool>("PauseButtonPress", OnPauseButtonPress);
		Messenger.AddListener<GameObject>("BossRemove", OnBossRemove);
		Messenger.AddListener<GameObject>("EnemySpawn", OnEnemySpawn);
		Messenger.AddListener<GameObject>("EnemyExit", OnEnemyGone);
		Messenger.AddListener<GameObject>("EnemyRemove", OnEnemyGone);
	}
	
	private void OnDisable()
	{
		try{
			Messenger.RemoveListener("GameIntroDone", OnGameIntroDone);
			Messenger.RemoveListener<GameObject>("PlayerDie", OnPlayerDie);
			Messenger.RemoveListener("EndingGame", OnEndingGame);
			Messenger.RemoveListener<bool>("PauseButtonPress", OnPauseButtonPress);
			Messenger.RemoveListener<GameObject>("BossRemove", OnBossRemove);
			Messenger.RemoveListener<GameObject>("EnemySpawn", OnEnemySpawn);
			Messenger.RemoveListener<GameObject>("EnemyExit", OnEnemyGone);
			Messenger.RemoveListener<GameObject>("EnemyRemove", OnEnemyGone);
		} catch (Messenger.ListenerException e){
			Debug.Log("Cannot remove some listeners.\n" + e.Message);
		}
	}
	
	private void OnGameIntroDone()
	{
		introDone = true;
	}
	
	private void OnPlayerDie(GameObject player)
	{
		EndRun();
	}
	
	private void OnEndingGame()
	{
		EndRun();
	}
	
	private void EndRun()
	{
		if(!(currentState is GameOver))
		{
			TFSM.Instance.SetState(this, typeof(GameOver));
		}
	}
	
	/// <summary>
	/// Pausing uses a near-zero time scale, as the loading screen and the tutorial do.
	/// </summary>
	private void OnPauseButtonPress(bool state)
	{
		isPaused = state;
		Time.timeScale = state ? 0.00001f : 1f;
	}
	
	private void OnBossRemove(GameObject boss)
	{
		bossRemoved = true;
	}
	
	private void OnEnemySpawn(GameObject enemy)
	{
		if(!enemiesOnScreen.Contains(enemy))
		{
			enemiesOnScreen.Add(enemy);
		}
	}
	
	// An enemy that exits is no longer on screen; its later removal changes nothing.
	private void OnEnemyGone(GameObject enemy)
	{
		enemiesOnScreen.Remove(enemy);
	}
	
	// The first wave reads row 0; waves past the tables keep the last row.
	private int StatsRow()
	{
		return Mathf.Clamp(scoreData.wave - 1, 0, enemyStats.maxEnemiesOnScreen.Length - 1);
	}
	
	/// <summary>
	/// The fighters tween only their height and depth, so the spawn keeps a random x within the
	/// player's reach, at the prefab's own height and depth.
	/// </summary>
	private void SpawnRegularEnemy(int type, int row)
	{
		GameObject prefab = enemyStats.regularEnemies[type];
		Vector3 position = prefab.transform.position + new Vector3(Random.Range(-playerData.movementLimit, playerData.movementLimit), 0, 0);
		GameObject enemy = Instantiate(prefab, position, prefab.transform.rotation) as GameObject;
		RegularEnemy enemyData = enemy.GetComponent<RegularEnemy>();
		enemyData.health = enemyStats.enemyHealth[row, type];
		enemyData.damage = enemyStats.baseDamage[row, type];
		enemyData.shootCooldown = enemyStats.rateOfFire[row, type];
		enemyData.attackInterval = enemyStats.volleyFire[row, type];
		scoreData.spawnEnemy++;
	}
	
	/// <summary>
	/// The bosses take turns, one a wave, in the order of EnemyStats.bosses. Each is tuned from
	/// that wave's row before its Start runs. kamikazeSpawnCount matches no field of the kamikaze
	/// raid, so it is left unused.
	/// </summary>
	private void SpawnBossOfWave()
	{
		int row = StatsRow();
		GameObject prefab = enemyStats.bosses[(scoreData.wave - 1) % enemyStats.bosses.Length];
		
		BossHorton horton = prefab.GetComponent<BossHorton>();
		if(horton != null)
		{
			// The turrets are spawned by Horton from its prefab, so the prefab carries their values.
			BossTurret turret = horton.turret.GetComponent<BossTurret>();
			turret.health = enemyStats.hortonTurretHealth[row];
			turret.damage = enemyStats.hortonTurretDamage[row];
			turret.straightShootCooldown = turret.spreadShootCooldown = enemyStats.hortonRateOfFire[row];
			turret.straightAttackInterval = turret.spreadAttackInterval = enemyStats.hortonVolleyFire[row];
		}
		KamikazeController kamikaze = prefab.GetComponent<KamikazeController>();
		if(kamikaze != null)
		{
			// The planes are spawned by the controller from its prefab, so the prefab carries them.
			BossKamikaze plane = kamikaze.kamikazePlane.GetComponent<BossKamikaze>();
			plane.health = enemyStats.kamikazeHealth[row];
			plane.damage = enemyStats.kamikazeDamage[row];
			plane.speed = enemyStats.kamikazeSpeed[row];
		}
		
		GameObject boss = Instantiate(prefab, prefab.transform.position, prefab.transform.rotation) as GameObject;
		
		BossArado arado = boss.GetComponent<BossArado>();
		if(arado != null)
		{
			arado.health = enemyStats.aradoHealth[row];
			arado.damage = enemyStats.aradoBulletDamage[row];
			arado.gunCooldown = enemyStats.aradoRateOfFire[row];
			arado.rocketDamage = enemyStats.aradoRocketDamage[row];
			arado.rocketCooldown = enemyStats.aradoRocketRateOfFire[row];
			arado.rocketAmmo = enemyStats.aradoRocketCount[row];
			arado.gunType = enemyStats.aradoAttackStyle[row];
		}
		horton = boss.GetComponent<BossHorton>();
		if(horton != null)
		{
			horton.numberOfTurret = System.Math.Min(enemyStats.hortonTurretCount[row], horton.turretPositions.Length);
			horton.attackType = enemyStats.hortonAttackStyle[row];
		}
		kamikaze = boss.GetComponent<KamikazeController>();
		if(kamikaze != null)
		{
			kamikaze.overrideFormation = enemyStats.kamikazeAttackStyle[row];
		}
	}
	
	/// <summary>
	/// Waits for the player's intro; the missions are drawn here, after Player.Start and before
	/// the first wave.
	/// </summary>
	public class Intro : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			LevelInfo client = obj as LevelInfo;
			client.introDone = false;
		}
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			LevelInfo client = obj as LevelInfo;
			if(!client.introDone)
			{
				return null;
			}
			if(client.missionsController != null)
			{
				client.missionsController.InitializeMissions();
			}
			if(client.optionsData.skipTutorial)
			{
				return typeof(Wave);
			}
			return typeof(Tutorial);
		}
	}
	
	/// <summary>
	/// Shows the pop-ups of the control scheme in use, one after the other. Each pop-up's
	/// TapToClose advances tutorialState and startTime.
	/// </summary>
	public class Tutorial : TFSMState
	{
		public static int tutorialState;
		public static float startTime;
		
		public override void PrepareToExecute(ITFSMClient obj)
		{
			LevelInfo client = obj as LevelInfo;
			tutorialState = 0;
			startTime = Time.time;
			client.tutorialShown = -1;
		}
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			LevelInfo client = obj as LevelInfo;
			GUIInterface gui = client.guiData;
			GameObject[] steps;
			if(client.scoreData.selectedControl == 0)
			{
				steps = new GameObject[] { gui.tutorialJoypad, gui.tutorialShootJoypad, gui.tutorialComplete };
			}
			else
			{
				steps = new GameObject[] { gui.tutorialX, gui.tutorialY, gui.tutorialShoot, gui.tutorialComplete };
			}
			
			if(tutorialState >= steps.Length)
			{
				return typeof(Wave);
			}
			if(client.tutorialShown < tutorialState && Time.time - startTime >= client.tutorialStepDelay)
			{
				client.tutorialShown = tutorialState;
				steps[tutorialState].SetActiveRecursively(true);
			}
			return null;
		}
	}
	
	/// <summary>
	/// One wave of regular enemies: each type spawns by its rate and count for the wave's row while
	/// fewer than the row's maximum are on screen.
	/// </summary>
	public class Wave : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			LevelInfo client = obj as LevelInfo;
			client.scoreData.IncrementWave();
			client.waveStartTime = Time.time;
			int row = client.StatsRow();
			client.nextSpawnTime = new float[client.enemyStats.regularEnemies.Length];
			for(int type = 0; type < client.nextSpawnTime.Length; type++)
			{
				client.nextSpawnTime[type] = Time.time + client.enemyStats.spawnRate[row, type];
			}
		}
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			LevelInfo client = obj as LevelInfo;
			EnemyStats stats = client.enemyStats;
			int row = client.StatsRow();
			
			client.enemiesOnScreen.RemoveAll(enemy => !enemy);
			if(Time.time - client.waveStartTime >= client.waveDuration)
			{
				return client.enemiesOnScreen.Count == 0 ? typeof(SpawnBoss) : null;
			}
			
			// Spawned enemies are counted here too, as their EnemySpawn comes only with their Start.
			int onScreen = client.enemiesOnScreen.Count;
			for(int type = 0; type < client.nextSpawnTime.Length; type++)
			{
				if(stats.enemyPerSpawn[row, type] <= 0 || stats.spawnRate[row, type] < 0 || Time.time < client.nextSpawnTime[type])
				{
					continue;
				}
				client.nextSpawnTime[type] += stats.spawnRate[row, type];
				for(int i = 0; i < stats.enemyPerSpawn[row, type] && onScreen < stats.maxEnemiesOnScreen[row]; i++)
				{
					client.SpawnRegularEnemy(type, row);
					onScreen++;
				}
			}
			return null;
		}
	}
	
	/// <summary>
	/// One boss, until it sends BossRemove; then the next wave. IslandSpawn draws only small
	/// islands while this is the current state.
	/// </summary>
	public class SpawnBoss : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			LevelInfo client = obj as LevelInfo;
			client.bossRemoved = false;
			client.SpawnBossOfWave();
		}
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			LevelInfo client = obj as LevelInfo;
			return client.bossRemoved ? typeof(Wave) : null;
		}
	}
	
	/// <summary>
	/// Nothing more spawns; time runs again, and after the crash the game-over screen opens.
	/// </summary>
	public class GameOver : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			LevelInfo client = obj as LevelInfo;
			client.isPaused = false;
			Time.timeScale = 1;
			client.endTime = Time.time;
			client.gameOverShown = false;
		}
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			LevelInfo client = obj as LevelInfo;
			if(!client.gameOverShown && Time.time - client.endTime >= client.gameOverDelay)
			{
				client.gameOverShown = true;
				client.gameOverScreen.SetActiveRecursively(true);
			}
			return null;
		}
	}
}
