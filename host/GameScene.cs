// The host's Game scene (loaded additively by the loading screen) and its prefabs: the player
// planes, bullets, effects, enemies, bosses, rewards, consumables and islands, with the inspector
// values the scripts read. Placeholder children stand in for meshes, sprites and labels.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Prefabs by key, filled through Made; Fill gives an empty GameObject field the entry whose
	/// key equals the field's name. A key may differ from its object's name, as megaBomb does from
	/// MegaBomb.
	/// </summary>
	public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	/// <summary>
	/// Set by CreateGamePrefabs and read by BuildGame, which hands players to LevelInfo and the
	/// other two to EnemyStats, so CreateGamePrefabs has to run first.
	/// </summary>
	static GameObject[] players, regularEnemies, bosses;
	/// <summary>
	/// Fill copies whatever this holds at the moment of each call, so Fill calls made before
	/// CreateGamePrefabs assigns it see the value from before.
	/// </summary>
	static RewardSpawn rewards;

	/// <summary>
	/// Fills each empty GameObject, UILabel and Transform field the way the scene's inspector
	/// would: with the prefab of that name when there is one, else with a placeholder child.
	/// </summary>
	static T Fill<T>(T component) where T : Component
	{
		// Only public instance fields, inherited ones included; private fields are never touched.
		foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// A set field is kept, so values assigned before Fill survive; a Unity object whose
			// bool conversion is false counts as empty and is replaced.
			if (f.GetValue(component) != null && !(f.GetValue(component) is UnityEngine.Object o && !o)) continue;
			GameObject prefab;
			// A field named explosion gets prefabs["explosion"]; a GameObject field with no
			// matching key gets a Placeholder child named after the field, under the component's
			// own object, so a prefab's placeholders travel inside it.
			if (f.FieldType == typeof(GameObject))
				f.SetValue(component, prefabs.TryGetValue(f.Name, out prefab) ? prefab : Placeholder(f.Name, component.gameObject));
			else if (f.FieldType == typeof(UILabel)) f.SetValue(component, Placeholder(f.Name, component.gameObject).GetComponent<UILabel>());
			else if (f.FieldType == typeof(Transform)) f.SetValue(component, Placeholder(f.Name, component.gameObject).transform);
			else if (f.FieldType == typeof(RewardSpawn)) f.SetValue(component, rewards);
		}
		return component;
	}

	/// <summary>An empty child with a mesh, a sprite and a label, whichever its script looks for.</summary>
	static GameObject Placeholder(string name, GameObject parent)
	{
		// All four components go on every placeholder, so whichever one a script fetches exists;
		// Fill's UILabel case and BuildGame's UILanguage lookup depend on it.
		GameObject go = Obj(name, parent);
		Add<MeshRenderer>(go);
		Add<UIFilledSprite>(go);
		Add<UILabel>(go);
		Add<UILanguage>(go);
		return go;
	}

	/// <summary>
	/// A second call with the same name replaces the earlier entry.
	/// </summary>
	static GameObject Made(string name, Func<GameObject> make)
	{
		GameObject p = Prefab(make);
		prefabs[name] = p;
		return p;
	}

	/// <summary>A particle effect; a one-shot one removes itself after `life` seconds.</summary>
	static GameObject Effect(string name, float life)
	{
		return Made(name, () =>
		{
			GameObject go = Obj(name);
			Add<MeshRenderer>(go);
			Add<ParticleEmitter>(go).autodestruct = life;
			return go;
		});
	}

	/// <summary>
	/// Common shape of everything hittable; it registers nothing, so callers wrap it in Made,
	/// Prefab or another object.
	/// </summary>
	static GameObject Body(string name, string tag, Vector3 size)
	{
		GameObject go = Obj(name, null, tag);
		Add<BoxCollider>(go).size = size;
		Add<Rigidbody>(go);
		Add<MeshRenderer>(go);
		return go;
	}

	/// <summary>
	/// prefabs["explosion"] uses the indexer, which throws KeyNotFoundException on a missing key,
	/// so effects must exist before any bullet; the same holds for every prefabs[...] read below.
	/// </summary>
	static GameObject Bullet<T>(string name, string tag, float speed) where T : Bullet
	{
		return Made(name, () =>
		{
			GameObject go = Obj(name, null, tag);
			Add<SphereCollider>(go).radius = 0.5f;
			Add<MeshRenderer>(go);
			Add<T>(go, b => { b.speed = speed; b.explosion = prefabs["explosion"]; });
			return go;
		});
	}

	static partial void CreateGamePrefabs()
	{
		// Emptying the table keeps keys from an earlier run out; rewards and the three arrays are
		// simply overwritten.
		prefabs.Clear();
		foreach (string effect in new[] { "explosion", "smallExplosion", "splash", "debris", "debrisHead", "debrisWing" })
			Effect(effect, 2f);
		// These four get 0 where the six above get 2 seconds.
		foreach (string effect in new[] { "muzzle", "smoke", "burningEffect", "halo" })
			Effect(effect, 0f);
		// Adds a script to an effect already registered, so it must follow the loops.
		Add<MoveSplash>(prefabs["splash"]);
		Add<Muzzle>(prefabs["muzzle"]);
		// Both player bullets differ only by key and move at 60, twice the enemy bullet's 30.
		Bullet<PlayerBullet>("bullet", "PlayerBullet", 60f);
		Bullet<PlayerBullet>("bulletDouble", "PlayerBullet", 60f);
		// The beam's reach is its length along z, which PlayerLaser reads from its scale.
		Made("laser", () => { GameObject go = Obj("laser", null, "PlayerBullet"); go.transform.localScale = new Vector3(0.1f, 0.1f, 60f); Add<PlayerLaser>(go, l => l.explosion = prefabs["explosion"]); return go; });
		Bullet<EnemyBullet>("enemyBullet", "EnemyBullet", 30f);
		Made("crosshair", () => { GameObject go = Obj("crosshair"); Add<LineRenderer>(go); Add<Crosshair>(go); return go; });

		// Rewards: coins, a health pack and the three buffs, handed out by one RewardSpawn.
		GameObject coin = Reward<Coin>("Coin", c => c.goldValue = 10);
		GameObject health = Reward<HealthPack>("HealthPack", h => h.healthValue = 20);
		// The health pack goes into buffs beside the three buffs, not into coins, which holds only
		// the 10-gold coin.
		GameObject[] buffs = { Reward<BuffDoubleDamage>("BuffDoubleDamage"), Reward<BuffInvincibility>("BuffInvincibility"), Reward<BuffSpreadAttack>("BuffSpreadAttack"), health };
		// Made after the five rewards, whose own Fill calls therefore ran before it existed.
		rewards = new RewardSpawn { coins = new[] { coin }, buffs = buffs };

		Made("megaBomb", () => { GameObject go = Obj("MegaBomb", null, "Consumables"); Add<MeshRenderer>(go); Add<MegaBomb>(go, m => { m.fadeSpeed = 1f; m.damage = 100f; }); return go; });
		Made("flareBomb", () => { GameObject go = Obj("FlareBomb", null, "Consumables"); Add<SphereCollider>(go).radius = 20f; Add<MeshRenderer>(go); Add<FlareBomb>(go); return go; });

		string[] pilots = { "PlayerUS", "PlayerRUS", "PlayerUK", "PlayerFrench", "PlayerKorea" };
		// Prefab, not Made, so planes stay out of prefabs; ConvertAll keeps the order of pilots,
		// so index 0 is PlayerUS.
		players = Array.ConvertAll(pilots, pilot => Prefab(() => PlayerPlane(pilot)));
		// The rotation below picks the Zeppelin by index 3, so reordering this list turns a
		// different enemy.
		regularEnemies = new[]
		{
			Enemy<EnemyFighter1>("EnemyFighter1", new Vector3(0, 0, -10)),
			Enemy<EnemyFighter2>("EnemyFighter2", new Vector3(0, 0, -10)),
			Enemy<EnemyFighter3>("EnemyFighter3", new Vector3(0, 0, -10)),
			Enemy<EnemyZeppelin>("EnemyZeppelin", new Vector3(-37, 0, 30)),
		};
		// The Zeppelin crosses the screen from its spawn side, along its heading.
		regularEnemies[3].transform.rotation = Quaternion.Euler(0, 90, 0);
		// The sphere and EnemyMissile sit on the child tagged EnemyBullet, and Fill runs on that
		// child's script so its placeholders go there too.
		Made("rocket", () =>
		{
			GameObject go = Obj("rocket");
			GameObject missile = Obj("missile", go, "EnemyBullet");
			Add<SphereCollider>(missile).radius = 0.5f;
			Add<EnemyMissile>(missile, m => { m.speed = 20f; m.explosion = prefabs["explosion"]; m.health = 10f; });
			Fill(missile.GetComponent<EnemyMissile>());
			return go;
		});
		// Kept in a local because BossHorton's init hands it to the turret field, so it has to be
		// built before BossHorton.
		GameObject turret = Made("turret", () =>
		{
			GameObject go = Body("BossTurret", "Enemy", new Vector3(2, 2, 2));
			Add<BossTurret>(go, t => { t.health = 50f; t.damage = 5f; t.bullet = prefabs["enemyBullet"]; t.explosion = prefabs["explosion"]; });
			Fill(go.GetComponent<BossTurret>());
			return go;
		});
		GameObject kamikaze = Made("kamikazePlane", () =>
		{
			GameObject go = Body("BossKamikaze", "Enemy", new Vector3(2, 1, 2));
			// myTransform is set here; left empty, Fill would have given this Transform field a
			// Placeholder child instead.
			Add<BossKamikaze>(go, k => { k.health = 10f; k.damage = 10f; k.speed = 20f; k.explosion = prefabs["explosion"]; k.myTransform = go.transform; });
			Fill(go.GetComponent<BossKamikaze>());
			return go;
		});
		// Each lambda sees its own island name, since a C# foreach variable is new on every pass.
		foreach (string island in new[] { "island1", "island2", "island3", "islandBig1", "islandBig2", "islandBig3", "islandLand" })
			Made(island, () =>
			{
				GameObject go = Obj(island, null, "Terrain");
				GameObject baseIsland = Obj("baseIsland", go);
				// Keys starting islandBig get a 40 by 40 base, the rest 20 by 20, all 5 deep.
				Add<MeshRenderer>(baseIsland).size = island.StartsWith("islandBig") ? new Vector3(40, 40, 5) : new Vector3(20, 20, 5);
				Add<MoveTerrain>(go).baseIsland = baseIsland;
				// Only islandLand carries a target: a 4-unit building tagged Enemy with 20 health
				// and 20 damage.
				if (island == "islandLand")
				{
					GameObject building = Body("building", "Enemy", new Vector3(4, 4, 4));
					building.transform.AttachLocal(go.transform);
					Fill(Add<HitBuilding>(building, h => { h.health = 20f; h.damage = 20f; h.explosion = prefabs["explosion"]; }));
				}
				return go;
			});
		// Three entries in this order: Arado, Horton and the kamikaze waves.
		bosses = new[]
		{
			Made("BossArado", () =>
			{
				GameObject go = Body("BossArado", "Enemy", new Vector3(6, 2, 4));
				go.transform.position = new Vector3(0, 0, 40);
				Add<BossArado>(go, a => { a.speed = 10f; a.health = 500f; a.damage = 5f; a.bullet = prefabs["enemyBullet"]; a.explosion = prefabs["explosion"]; });
				Fill(go.GetComponent<BossArado>());
				return go;
			}),
			Made("BossHorton", () =>
			{
				// Only the turrets are hit; the wing itself is not an Enemy.
				GameObject go = Body("BossHorton", "Untagged", new Vector3(10, 2, 6));
				GameObject crash = Obj("crash", go);
				Add<MeshRenderer>(crash);
				Add<BoxCollider>(crash).enabled = false;
				go.transform.position = new Vector3(0, 0, 40);
				BossHorton horton = Add<BossHorton>(go, h => { h.speed = 10f; h.sequenceDelay = 2f; h.turret = turret; h.explosion = prefabs["explosion"]; h.crash = crash; });
				horton.turretPositions = new Transform[4];
				// Mounts sit at x = i*2 - 3, that is -3, -1, 1 and 3, each turned 180 degrees
				// about y.
				for (int i = 0; i < 4; i++) { horton.turretPositions[i] = Obj("turret" + (i + 1), go).transform; horton.turretPositions[i].localPosition = new Vector3(i * 2 - 3, 0, 0); horton.turretPositions[i].localRotation = Quaternion.Euler(0, 180, 0); }
				Fill(horton);
				return go;
			}),
			Made("KamikazeController", () =>
			{
				// Built without Body, so no collider, rigidbody or mesh is added here; it sits at
				// z 60, beyond the two bosses at z 40.
				GameObject go = Obj("KamikazeController");
				go.transform.position = new Vector3(0, 0, 60);
				Add<KamikazeController>(go, k => { k.waveDelay = 3f; k.maxWave = 3; k.spawnInterval = 0.3f; k.kamikazePlane = kamikaze; k.rewards = rewards; });
				return go;
			}),
		};
	}

	static GameObject Reward<T>(string name, Action<T> init = null) where T : Reward
	{
		return Made(name, () =>
		{
			GameObject go = Obj(name, null, "Powerup");
			Add<SphereCollider>(go).radius = 1f;
			GameObject animated = Obj("animatedObject", go);
			Add<Animation>(animated);
			// T is inferred from init's type Action<T>, so the call compiles even when init is
			// null, as for the buffs.
			Add(go, init).animatedObject = animated;
			Fill(go.GetComponent<T>());
			return go;
		});
	}

	static GameObject PlayerPlane(string pilot)
	{
		// All five pilots share these stats; only the name differs.
		GameObject go = Body(pilot, "Player", new Vector3(2, 1, 2));
		Player player = Add<Player>(go, p =>
		{
			p.speed = 10f; p.health = 100f; p.damage = 10f; p.shootCooldown = 0.2f;
			p.regainHealthAfter = 3f; p.regainHealthRate = 0.05f;
		});
		player.explosion = prefabs["explosion"];
		GameObject magnet = Obj("magnet", go);
		Add<SphereCollider>(magnet).radius = 3f;
		Add<Magnet>(magnet, m => m.magnetSpeed = 3f);
		player.magnet = magnet;
		GameObject forceField = Obj("forceField", go);
		Add<MeshRenderer>(forceField);
		Add<ShieldBlink>(forceField);
		player.forceField = forceField;
		(player.cannon1 = Obj("cannon1", go)).transform.localPosition = new Vector3(-1, 0, 1);
		(player.cannon2 = Obj("cannon2", go)).transform.localPosition = new Vector3(1, 0, 1);
		(player.cannon3 = Obj("cannon3", go)).transform.localPosition = new Vector3(0, 0, 1.5f);
		Add<Propeller>(Obj("propeller", go));
		// Filled last, so everything set above is kept and only fields still empty get prefabs or
		// placeholders.
		Fill(player);
		return go;
	}

	static GameObject Enemy<T>(string name, Vector3 spawn) where T : RegularEnemy
	{
		return Made(name, () =>
		{
			GameObject go = Body(name, "Enemy", new Vector3(4, 4, 4));
			go.transform.position = spawn;
			T enemy = Add<T>(go, e =>
			{
				// Every regular enemy gets these: speed 15, three shots per attack, 30 health, 5
				// damage.
				e.speed = 15f; e.shotsPerAttack = 3; e.health = 30f; e.damage = 5f;
				e.bullet = prefabs["enemyBullet"]; e.explosion = prefabs["explosion"];
			});
			Fill(enemy);
			return go;
		});
	}

	public static void BuildGame()
	{
		// Set before any object is built, so it is in place when LevelInfo is added at the end.
		Engine.executionOrder[typeof(LevelInfo)] = -100;
		GameObject gui = Obj("GUI", null, "GUI");
		GUIInterface guiData = Add<GUIInterface>(gui);
		guiData.warningController = Add<WarningSplash>(gui);
		guiData.warningController.signs = new GameObject[7];
		// Seven inactive placeholders, sign1 to sign7 in signs[0] to signs[6].
		for (int i = 0; i < 7; i++) (guiData.warningController.signs[i] = Placeholder("sign" + (i + 1), gui)).active = false;
		guiData.joystickLeft = Obj("JoystickLeft", gui);
		Add<Joystick>(guiData.joystickLeft);
		guiData.joystickRight = Obj("JoystickRight", gui);
		Add<Joystick>(guiData.joystickRight);
		// Only the equipped consumable's button is shown, by GUIInterface.
		guiData.ammoText = Label("AmmoText", gui, null, false).gameObject;
		// The three consumable buttons share the one AmmoText label.
		guiData.btnBomb = Button<BtnBomb>("BtnBomb", gui, b => b.ammoText = guiData.ammoText.GetComponent<UILabel>(), false);
		guiData.btnFlare = Button<BtnFlare>("BtnFlare", gui, b => b.ammoText = guiData.ammoText.GetComponent<UILabel>(), false);
		guiData.btnRepair = Button<BtnRepair>("BtnRepair", gui, b => b.ammoText = guiData.ammoText.GetComponent<UILabel>(), false);
		guiData.btnPause = Button<BtnPause>("BtnPause", gui);
		guiData.goldText = Label("GoldText", gui).gameObject;
		guiData.killsText = Label("KillsText", gui).gameObject;
		guiData.waveText = Label("WaveText", gui).gameObject;
		guiData.medalsText = Label("MedalsText", gui).gameObject;
		GameObject pause = guiData.pauseMenu = Obj("PauseMenu", gui);
		// Filled inside init, so each button's placeholders go under it.
		Button<BtnResume>("BtnResume", pause, b => Fill(b));
		Button<BtnQuit>("BtnQuit", pause, b => Fill(b));
		GameObject calibrate = Obj("CalibrateScreen", gui, null, false);
		Add<BoxCollider>(calibrate).physics = false;
		Add<CalibrateScreen>(calibrate).pauseMenu = pause;
		// The screen points back at the pause menu and the button at the screen, so both must
		// exist before this line.
		guiData.pauseCalibrateButton = Button<BtnCalibrate>("BtnCalibrate", pause, b => { b.calibrateScreen = calibrate; Fill(b); });
		Button<BtnMusic>("BtnMusic", pause, b => Fill(b));
		Button<BtnSoundFX>("BtnSoundFX", pause, b => Fill(b));
		Button<BtnVibration>("BtnVibration", pause, b => Fill(b));
		Button<BtnInvert>("BtnInvert", pause, b => Fill(b));
		Fill(Add<PauseMissionsList>(Obj("PauseMissionsList", pause)));
		// Shown only by the pause button, with SetActiveRecursively.
		pause.SetActiveRecursively(false);
		foreach (GameObject tutorial in new[] { guiData.tutorialX = Obj("TutorialX", gui, null, false), guiData.tutorialY = Obj("TutorialY", gui, null, false),
			guiData.tutorialJoypad = Obj("TutorialJoypad", gui, null, false), guiData.tutorialShoot = Obj("TutorialShoot", gui, null, false),
			guiData.tutorialShootJoypad = Obj("TutorialShootJoypad", gui, null, false), guiData.tutorialComplete = Obj("TutorialComplete", gui, null, false) })
		{
			Add<BoxCollider>(tutorial).physics = false;
			Add<TapToClose>(tutorial);
		}
		// Filled after the fields above are set, so only those still empty get placeholders.
		Fill(guiData);

		// After the GUI, so the HUD hears MissionAccomplished before MissionsController counts the
		// reward; LevelInfo still wakes first, by the execution order.
		GameObject controller = Obj("GameController", null, "GameController");
		Add<EnemyStats>(controller, s => { s.regularEnemies = regularEnemies; s.bosses = bosses; });
		Add<MissionsController>(controller);
		// Fill gives IslandSpawn any island prefab whose key equals one of its GameObject field
		// names.
		Fill(Add<IslandSpawn>(controller));

		GameObject rain = Obj("RainController");
		Add<MeshRenderer>(rain);
		Add<AnimatedTexture>(rain);
		RainController rainController = Add<RainController>(rain);
		foreach (string cloud in new[] { "cloudBack", "cloudFront", "cloud1", "cloud2", "cloud3" })
		{
			GameObject go = Obj(cloud);
			Add<MeshRenderer>(go);
			Add<CloudsMove>(go, c => c.speed = 1f);
			// GetField returns null for a name with no such field, so renaming a RainController
			// field makes this line throw.
			typeof(RainController).GetField(cloud).SetValue(rainController, go);
		}

		// The sea below the play area, where wrecks end.
		GameObject water = Obj("Water", null, "Water");
		Add<BoxCollider>(water, b => b.size = new Vector3(400, 1, 400));
		water.transform.position = new Vector3(0, -12, 0);

		GameObject camera = Obj("Main Camera", null, "MainCamera");
		Add<Camera>(camera);
		Add<CameraShake>(camera, c => c.shakeEnabled = true);
		camera.transform.position = new Vector3(0, 5, -15);

		GameObject over = Obj("GameOverController", null, null, false);
		GameOverController gameOver = Add<GameOverController>(over);
		gameOver.buttonMainMenu = Button<BtnMainMenu>("BtnMainMenu", over, b => Fill(b), false);
		gameOver.buttonFacebook = Button<BtnFacebook>("BtnFacebook", over, null, false);
		gameOver.buttonTwitter = Button<BtnTwitter>("BtnTwitter", over, null, false);
		Fill(gameOver);
		// Relies on lblRankTitle being a Placeholder from the Fill above, since placeholders are
		// what carry a UILanguage here.
		gameOver.lblRankTitle.GetComponent<UILanguage>().key = "EndNewRank";

		// Added last, once the game-over screen exists; the five planes arrive in pilot order.
		Add<LevelInfo>(controller, l => { l.playerPrefabs = players; l.gameOverScreen = over; });
	}
}
