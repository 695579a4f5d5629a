/*
 * In-game tests. Each starts a run with GameTests.StartRun, often with a callback that edits the
 * saved armory or options first. It then drives the scene with Play commands, drops prefabs near
 * the player and reads level, player and score state. The tests cover steering, weapons, bosses
 * across several waves, rewards, consumables, pause and calibration, the tutorial, missions, hit
 * feedback, scenery and the totals saved at game over.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The in-game jobs, through the Game scene that the host builds.</summary>
public class InGameTests
{
	/// <summary>
	/// Instantiates the named prefab from Scenes.prefabs at a world point with identity rotation
	/// and returns the clone, so a test can keep it and later check whether it was destroyed.
	/// </summary>
	static GameObject Drop(string prefab, Vector3 at) { return (GameObject)Object.Instantiate(Scenes.prefabs[prefab], at, Quaternion.identity); }

	[Fact]
	public void TiltSchemeSteersWithInvertedControls()
	{
		// Control 1 with invertControl set in the callback; the scheme shows no left joystick.
		Play play = GameTests.StartRun(1, (armory, options) => options.invertControl = true).Do("wait 4");
		Transform player = play.Level.playerObject.transform;
		Assert.False(play.Find("JoystickLeft"));
		// Two tilts two seconds apart must leave the player at different heights, both within
		// heightLimit.
		play.Do("tilt -0.9 0 -1", "wait 2");
		float up = player.position.y;
		play.Do("tilt -0.3 0 -1", "wait 2");
		Assert.NotEqual(up, player.position.y);
		Assert.True(Mathf.Abs(player.position.y) <= play.Level.playerData.heightLimit);
	}

	[Fact]
	public void EquippedWeaponsFire()
	{
		// Three equipped flags are set by index before the run. Firing then must give cannon3,
		// lasers and exactly three crosshairs, and no plain bullets.
		Play play = GameTests.StartRun(0, (armory, options) => { armory.itemEquipped[3] = true; armory.itemEquipped[5] = true; armory.itemEquipped[1] = true; });
		play.Do("wait 4", "fire on", "wait 1");
		Assert.True(play.Level.playerData.cannon3.active);
		Assert.Contains(Engine.SceneObjects(), go => go.name == "laser(Clone)");
		Assert.DoesNotContain(Engine.SceneObjects(), go => go.name == "bullet(Clone)");
		Assert.Equal(3, Engine.SceneObjects().Count(go => go.name == "crosshair(Clone)"));
		// A fighter at z 20 with 1000 health must lose some of it within two seconds of firing.
		Enemy enemy = Drop("EnemyFighter1", new Vector3(0, 0, 20)).GetComponent<Enemy>();
		enemy.health = 1000;
		play.Do("wait 2");
		Assert.True(enemy.health < 1000);
	}

	[Fact]
	public void BossesFightToTheirEndAndTheWavesGoOn()
	{
		Play play = GameTests.StartRun();
		LevelInfo level = play.Level;
		// A wave duration of 1 lets the loop of up to 270 one-second hunts pass several bosses.
		level.waveDuration = 1;
		int hits = 0, hortonHits = 0, switching = 0;
		Messenger.AddListener<float>("PlayerTakingDamage", damage => hits++);
		List<string> removed = new List<string>();
		Messenger.AddListener<GameObject>("BossRemove", boss => removed.Add(boss.name));
		HashSet<GameObject> islands = new HashSet<GameObject>();
		List<string> drawnDuringBoss = new List<string>();
		// Stops once three bosses are removed and at least one island was drawn during a boss, or
		// after 270 passes.
		for (int i = 0; i < 270 && (removed.Count < 3 || drawnDuringBoss.Count == 0); i++)
		{
			// Health is refilled and godMode cleared on every pass, so the run never ends and a
			// buff cannot hide the hits being counted.
			level.playerData.health = 10000;
			level.playerData.godMode = false;
			int before = hits, removedBefore = removed.Count;
			bool bossUp = level.CurrentState is LevelInfo.SpawnBoss;
			// Not fired at for 30 s, the Arado hits the player and is not hurt by its own volleys.
			GameTests.Hunt(play, 1, i >= 30);
			// Hits from passes 0 to 4 are dropped. The check at pass 29 therefore needs hits taken
			// later, while the Arado still has its full aradoHealth[0].
			if (i == 4) hits = 0;
			if (i == 29) Assert.True(hits > 0 && GameObject.Find("BossArado(Clone)").GetComponent<Enemy>().health == play.Get<EnemyStats>("GameController").aradoHealth[0]);
			// Hits added during this pass count for Horton when a BossHorton clone exists after
			// the hunt.
			if (GameObject.Find("BossHorton(Clone)")) hortonHits += hits - before;
			// Between attacks the Arado holds its weapon switch for 4 s.
			GameObject arado = GameObject.Find("BossArado(Clone)");
			// Counts passes that end with the Arado in SwitchWeapon; at least three are required.
			if (arado && arado.GetComponent<BossArado>().CurrentState is BossArado.SwitchWeapon) switching++;
			// Islands first seen after a second in which one boss was up all along.
			bossUp &= level.CurrentState is LevelInfo.SpawnBoss && removed.Count == removedBefore;
			foreach (GameObject island in GameObject.FindGameObjectsWithTag("Terrain"))
				if (islands.Add(island) && bossUp) drawnDuringBoss.Add(island.name);
		}
		Assert.NotEmpty(drawnDuringBoss);
		Assert.All(drawnDuringBoss, name => Assert.Matches("^island[123]\\(Clone\\)$", name));
		// Removal order matters: Arado, then Horton, then the kamikaze controller.
		Assert.Equal(new[] { "BossArado(Clone)", "BossHorton(Clone)", "KamikazeController(Clone)" }, removed.Take(3));
		Assert.True(hortonHits > 0 && switching >= 3);
		Assert.True(level.scoreData.wave >= 4);
		Assert.Empty(play.Errors);
	}

	[Fact]
	public void RewardsChangeGoldHealthAndBuffs()
	{
		Play play = GameTests.StartRun().Do("wait 4");
		LevelInfo level = play.Level;
		Vector3 at = level.playerObject.transform.position;
		// A coin dropped on the player adds 10 to the run's gold; the HUD shows the saved gold
		// plus that 10.
		Drop("Coin", at);
		play.Do("wait 0.2");
		Assert.Equal(10, level.scoreData.gold);
		Assert.Equal((level.armoryData.playerGold + 10).ToString(), play.Text("GoldText"));
		level.playerData.health = 50;
		// From 50, the pack brings health to 70, so it heals 20; the buff half a unit to the side
		// is collected too.
		Drop("HealthPack", at);
		Drop("BuffDoubleDamage", at + Vector3.right * 0.5f);
		play.Do("wait 0.2");
		Assert.Equal(70, level.playerData.health);
		Assert.True(level.playerData.doubleDamage);
		Assert.NotNull(play.Find("doubleDamageIndicator"));
		// A coin 2.5 units to the right must, within 0.1 s, either be collected or have moved left
		// of where it was dropped.
		GameObject coin = Drop("Coin", at + new Vector3(2.5f, 0, 0));
		play.Do("wait 0.1");
		Assert.True(!coin || coin.transform.position.x < at.x + 2.5f);
	}

	[Fact]
	public void BombIsUsedUpAndHitsTheEnemies()
	{
		// One bomb in consumablesAmount[0], equipped as consumable 1. The next test pairs index 1
		// with 2 and index 2 with 3.
		Play play = GameTests.StartRun(0, (armory, options) => { armory.consumablesAmount[0] = 1; armory.consumablesEquipped = 1; });
		play.Do("wait 4");
		GameObject enemy = Drop("EnemyFighter1", new Vector3(0, 0, 20));
		play.Do("wait 3");
		// Health is read just before the bomb so the later comparison sees only its damage and
		// anything after.
		float health = enemy.GetComponent<Enemy>().health;
		play.Do("click BtnBomb", "wait 4");
		Assert.Equal(0, play.Level.armoryData.consumablesAmount[0]);
		Assert.Equal(1, play.Level.scoreData.useBombs);
		// The blast may destroy the fighter, so a missing object also passes.
		Assert.True(!enemy || enemy.GetComponent<Enemy>().health < health);
		// Once the last bomb is used, the bomb button is no longer found.
		Assert.Null(play.Find("BtnBomb"));
	}

	[Fact]
	public void FlareAndRepairDoTheirWork()
	{
		Play play = GameTests.StartRun(0, (armory, options) => { armory.consumablesAmount[1] = 1; armory.consumablesEquipped = 2; });
		play.Do("wait 4");
		Player player = play.Level.playerData;
		player.health = 40;
		// Repair restores originHealth within 3.5 s and uses up the single charge.
		play.Do("click BtnRepair", "wait 3.5");
		Assert.Equal(player.originHealth, player.health);
		Assert.Equal(0, play.Level.armoryData.consumablesAmount[1]);
		// Switched off when used up, the button no longer listens.
		Assert.DoesNotContain(Messenger.eventTable["PlayerDie"].GetInvocationList(), listener => listener.Target is BtnRepair);
		// A second run with one flare equipped; after the tap, a Consumables-tagged object must
		// exist.
		play = GameTests.StartRun(0, (armory, options) => { armory.consumablesAmount[2] = 1; armory.consumablesEquipped = 3; }).Do("wait 4", "click BtnFlare");
		Assert.Equal(0, play.Level.armoryData.consumablesAmount[2]);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Consumables"));
	}

	[Fact]
	public void RegeneratingSteelHealsOverTime()
	{
		Play play = GameTests.StartRun(0, (armory, options) => armory.itemEquipped[0] = true).Do("wait 4");
		Player player = play.Level.playerData;
		player.UpdateHealth(-50);
		play.Do("wait 5");
		// After losing 50, health only has to rise above originHealth - 50 within five seconds, so
		// any regeneration passes.
		Assert.True(player.health > player.originHealth - 50);
	}

	[Fact]
	public void PauseStopsTimeAndQuitEndsTheRun()
	{
		// Quit and music tapped before the pause menu opens change nothing: the run continues and
		// music stays on.
		Play play = GameTests.StartRun().Do("wait 4", "click BtnQuit", "click BtnMusic", "click BtnPause");
		Assert.True(play.Level.isPaused && Time.timeScale < 0.001f);
		Assert.True(play.Level.optionsData.optionMusic);
		Assert.NotEqual("", play.Text("mission1Title"));
		foreach (string toggle in new[] { "BtnMusic", "BtnSoundFX", "BtnVibration", "BtnInvert" })
			Assert.Single(play.Find(toggle).transform.Children(), child => child.gameObject.active && child.name.EndsWith("Object"));
		float before = Time.time;
		play.Do("click BtnMusic", "click BtnVibration", "wait 2");
		// Two seconds of frames while paused advance Time.time by under 0.01, since timeScale is
		// near zero.
		Assert.True(Time.time - before < 0.01f);
		Assert.False(play.Level.optionsData.optionMusic || play.Level.optionsData.optionVibrate);
		play.Do("click BtnResume");
		Assert.Equal(1f, Time.timeScale);
		// Quitting from the pause menu restores timeScale to 1 and leads to game over.
		play.Do("click BtnPause", "click BtnQuit", "wait 4");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(play.Find("GameOverController"));
	}

	[Fact]
	public void CalibrationTakesTheTiltClamped()
	{
		Play play = GameTests.StartRun(1).Do("wait 4", "click BtnPause", "click BtnCalibrate", "tilt -0.9 0 -1", "click CalibrateScreen");
		// A tilt of -0.9 is stored as -0.75, so calibration is clamped there. Player.Idle.defaultY
		// takes the same value.
		Assert.Equal(-0.75f, play.Level.optionsData.calibration);
		Assert.Equal(-0.75f, Player.Idle.defaultY);
		Assert.NotNull(play.Find("PauseMenu"));
	}

	[Fact]
	public void TutorialStepsUntilTheLastPopUpIsTapped()
	{
		Play play = GameTests.StartRun(0, (armory, options) => options.skipTutorial = false);
		play.Do("wait 5");
		Assert.IsType<LevelInfo.Tutorial>(play.Level.CurrentState);
		// Each pop-up appears with time stopped. A tap plus 1.5 s leads to the next, and after the
		// third the level is in its Wave state.
		foreach (string popUp in new[] { "TutorialJoypad", "TutorialShootJoypad", "TutorialComplete" })
		{
			Assert.NotNull(play.Find(popUp));
			Assert.True(Time.timeScale < 0.001f);
			play.Do("click " + popUp, "wait 1.5");
		}
		Assert.IsType<LevelInfo.Wave>(play.Level.CurrentState);
	}

	[Fact]
	public void MissionMetInTheRunIsRewardedAndSaved()
	{
		Play play = GameTests.StartRun();
		// Mission ids are set after StartRun but before the 4 s wait.
		play.Saved<SavedMissions>().currentMissions = new[] { 0, 11, 23 };
		play.Do("wait 4");
		LevelInfo level = play.Level;
		GameObject enemy = Drop("EnemyFighter1", new Vector3(0, 0, -10));
		play.Do("wait 0.1");
		// Ten EnemyDie broadcasts for one fighter act as ten kills. They must yield one medal, 100
		// gold and progress 1 in missionsProgress[0].
		for (int i = 0; i < 10; i++) Messenger.Broadcast<GameObject>("EnemyDie", enemy);
		play.Do("wait 3");
		Assert.Equal(1, level.scoreData.medals);
		Assert.Equal("1", play.Text("MedalsText"));
		Assert.Equal(100, level.scoreData.gold);
		Assert.Equal(1, level.missionsData.missionsProgress[0]);
		level.playerData.UpdateHealth(-1000);
		play.Do("wait 5");
		// Restart reloads from disk, so the progress must have been saved when the run ended.
		Assert.Equal(1, play.Restart().Saved<SavedMissions>().missionsProgress[0]);

		// The last two missions left keep their saved slots behind an empty first slot.
		play = GameTests.StartRun();
		SavedMissions saved = play.Saved<SavedMissions>();
		// Every mission except 5 and 11 is marked completed.
		for (int i = 0; i < saved.completedMissions.Length; i++) saved.completedMissions[i] = i != 5 && i != 11;
		saved.currentMissions = new[] { -1, 5, 11 };
		play.Do("wait 4", "click BtnPause");
		// Opening the pause menu must neither reorder nor refill currentMissions.
		Assert.Equal(new[] { -1, 5, 11 }, saved.currentMissions);
		// Fast Destroyer: three kills, each within 5 s of the one before.
		play.Do("click BtnResume");
		enemy = Drop("EnemyFighter1", new Vector3(0, 0, -10));
		// Three kill broadcasts, each followed by a 4 s wait, so the kills come four seconds
		// apart.
		for (int i = 0; i < 3; i++, play.Do("wait 4")) Messenger.Broadcast<GameObject>("EnemyDie", enemy);
		Assert.Equal(1, saved.missionsProgress[5]);
		Assert.Empty(play.Errors);
	}

	[Fact]
	public void HitsShakeTheCameraAndVibrateOnlyWhenOn()
	{
		Play play = GameTests.StartRun(0, (armory, options) => options.optionVibrate = false).Do("wait 4");
		Player player = play.Level.playerData;
		player.UpdateHealth(-5);
		// With vibration off, a hit does not vibrate; once it is on, one hit adds exactly one
		// vibration.
		Assert.Equal(0, Handheld.vibrations);
		play.Level.optionsData.optionVibrate = true;
		player.UpdateHealth(-5);
		Assert.Equal(1, Handheld.vibrations);
		Drop("rocket", player.transform.position);
		play.Do("wait 0.1");
		// The shake shows as an iTween on the MainCamera-tagged object after a rocket lands on the
		// player.
		Assert.Contains(Engine.SceneObjects(), go => go.GetComponent<iTween>() != null && go.tag == "MainCamera");
	}

	[Fact]
	public void WeatherAndSceneryMove()
	{
		Play play = GameTests.StartRun().Do("wait 4");
		GameObject island = Engine.SceneObjects().First(go => go.tag == "Terrain");
		float z = island.transform.position.z;
		play.Do("wait 1");
		Assert.True(island.transform.position.z < z);
		Assert.NotEqual(Vector2.zero, play.Find("cloud1").renderer.material.mainTextureOffset);
		bool raining = false;
		Messenger.AddListener<int>("Raining", d => raining = true);
		// IncrementWave is called at most 38 times, for waves 2 to 39, until a Raining message
		// arrives.
		for (int wave = 2; wave < 40 && !raining; wave++) play.Level.scoreData.IncrementWave();
		Assert.True(raining && play.Find("RainController").renderer.enabled);
	}

	[Fact]
	public void GameOverSavesTotalsAndReturnsToTheMainMenu()
	{
		Play play = GameTests.StartRun();
		LevelInfo level = play.Level;
		level.scoreData.UpdateGold(250);
		level.scoreData.kills = 4;
		level.playerData.UpdateHealth(-1000);
		// The run holds 250 gold and 4 kills when the player dies; twenty seconds later the kills
		// label must read 4.
		play.Do("wait 20");
		Assert.Equal("4", play.Text("lblKills").Trim());
		// At least one of three printed ad or review-prompt lines must appear on game over.
		Assert.True(play.Printed("Chartboost: interstitial asked") || play.Printed("RevMob: full-screen ad asked") || play.Printed("Etcetera: review prompt asked"));
		play.Do("click BtnFacebook", "click BtnTwitter");
		Assert.True(play.Printed("Facebook: login asked") && play.Printed("Twitter: login asked"));
		play.Do("click BtnMainMenu");
		Assert.Equal("InfiniteSkyMainMenu", play.Scene);
		// A second game in the same session adds its own play time only.
		float seconds = play.Saved<PlayerRecords>().secondsPlayed, start = Time.realtimeSinceStartup;
		Application.LoadLevel("Loading");
		Runner.Frames(0.5f);
		play.Do("fire on", "fire off");
		play.Level.scoreData.wave = 3;
		play.Level.playerData.UpdateHealth(-1000);
		play.Do("wait 5");
		Assert.InRange(play.Saved<PlayerRecords>().secondsPlayed - seconds, 1, Time.realtimeSinceStartup - start);
		Assert.Equal(1.5f, play.Saved<PlayerRecords>().waveRatio);
		play = play.Restart();
		// 1250 is the default 1000 plus the 250 won in the first run.
		Assert.Equal(1250, play.Saved<ArmoryStatus>().playerGold);
		Assert.Equal(4, play.Saved<PlayerRecords>().totalKills);
	}
}
