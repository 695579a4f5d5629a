using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The in-game jobs, through the Game scene that the host builds.</summary>
public class InGameTests
{
	static LevelInfo Level(Play play) { return play.Get<LevelInfo>("GameController"); }
	static GameObject Drop(string prefab, Vector3 at) { return (GameObject)Object.Instantiate(Scenes.prefabs[prefab], at, Quaternion.identity); }

	[Fact]
	public void TiltSchemeSteersWithInvertedControls()
	{
		Play play = GameTests.StartRun(1, (armory, options) => options.invertControl = true).Do("wait 4");
		Transform player = Level(play).playerObject.transform;
		Assert.False(play.Find("JoystickLeft"));
		play.Do("tilt -0.9 0 -1", "wait 2");
		float up = player.position.y;
		play.Do("tilt -0.3 0 -1", "wait 2");
		Assert.NotEqual(up, player.position.y);
		Assert.True(Mathf.Abs(player.position.y) <= Level(play).playerData.heightLimit);
	}

	[Fact]
	public void EquippedWeaponsFire()
	{
		Play play = GameTests.StartRun(0, (armory, options) => { armory.itemEquipped[3] = true; armory.itemEquipped[5] = true; armory.itemEquipped[1] = true; });
		play.Do("wait 4", "fire on", "wait 1");
		Player player = Level(play).playerData;
		Assert.True(player.cannon3.active);
		Assert.Contains(Engine.SceneObjects(), go => go.name == "laser(Clone)");
		Assert.DoesNotContain(Engine.SceneObjects(), go => go.name == "bullet(Clone)");
		Assert.Equal(3, Engine.SceneObjects().Count(go => go.name == "crosshair(Clone)"));
		Enemy enemy = Drop("EnemyFighter1", new Vector3(0, 0, 20)).GetComponent<Enemy>();
		enemy.health = 1000;
		play.Do("wait 2");
		Assert.True(enemy.health < 1000);
	}

	[Fact]
	public void BossesFightToTheirEndAndTheWavesGoOn()
	{
		Play play = GameTests.StartRun();
		LevelInfo level = Level(play);
		level.waveDuration = 1;
		int hits = 0;
		Messenger.AddListener<float>("PlayerTakingDamage", damage => hits++);
		Enemy arado = null;
		int hortonHits = 0;
		List<string> removed = new List<string>();
		Messenger.AddListener<GameObject>("BossRemove", boss => removed.Add(boss.name));
		HashSet<GameObject> islands = new HashSet<GameObject>();
		List<string> drawnDuringBoss = new List<string>();
		for (int i = 0; i < 270 && (removed.Count < 3 || drawnDuringBoss.Count == 0); i++)
		{
			level.playerData.health = 10000;
			level.playerData.godMode = false;
			int before = hits;
			// Not fired at for 30 s, the Arado hits the player and is not hurt by its own volleys.
			GameTests.Hunt(play, 1, i >= 30);
			if (i == 4) { arado = GameObject.Find("BossArado(Clone)").GetComponent<Enemy>(); hits = 0; }
			if (i == 29) Assert.True(hits > 0 && arado.health == play.Get<EnemyStats>("GameController").aradoHealth[0], hits + " " + arado.health);
			if (GameObject.Find("BossHorton(Clone)")) hortonHits += hits - before;
			foreach (GameObject island in GameObject.FindGameObjectsWithTag("Terrain"))
				if (islands.Add(island) && level.CurrentState is LevelInfo.SpawnBoss) drawnDuringBoss.Add(island.name);
		}
		Assert.NotEmpty(drawnDuringBoss);
		Assert.All(drawnDuringBoss, name => Assert.Matches("^island[123]\\(Clone\\)$", name));
		Assert.Equal(new[] { "BossArado(Clone)", "BossHorton(Clone)", "KamikazeController(Clone)" }, removed.Take(3));
		Assert.True(hortonHits > 0);
		Assert.True(level.scoreData.wave >= 4);
		Assert.Empty(play.Errors);
	}

	[Fact]
	public void RewardsChangeGoldHealthAndBuffs()
	{
		Play play = GameTests.StartRun().Do("wait 4");
		LevelInfo level = Level(play);
		Vector3 at = level.playerObject.transform.position;
		Drop("Coin", at);
		play.Do("wait 0.2");
		Assert.Equal(10, level.scoreData.gold);
		Assert.Equal((level.armoryData.playerGold + 10).ToString(), play.Find("GoldText").GetComponent<UILabel>().text);
		level.playerData.health = 50;
		Drop("HealthPack", at);
		Drop("BuffDoubleDamage", at + Vector3.right * 0.5f);
		play.Do("wait 0.2");
		Assert.Equal(70, level.playerData.health);
		Assert.True(level.playerData.doubleDamage);
		Assert.NotNull(play.Find("doubleDamageIndicator"));
		GameObject coin = Drop("Coin", at + new Vector3(2.5f, 0, 0));
		play.Do("wait 0.1");
		Assert.True(!coin || coin.transform.position.x < at.x + 2.5f);
	}

	[Fact]
	public void BombIsUsedUpAndHitsTheEnemies()
	{
		Play play = GameTests.StartRun(0, (armory, options) => { armory.consumablesAmount[0] = 1; armory.consumablesEquipped = 1; });
		play.Do("wait 4");
		GameObject enemy = Drop("EnemyFighter1", new Vector3(0, 0, 20));
		play.Do("wait 3");
		float health = enemy.GetComponent<Enemy>().health;
		play.Do("click BtnBomb", "wait 4");
		Assert.Equal(0, Level(play).armoryData.consumablesAmount[0]);
		Assert.Equal(1, Level(play).scoreData.useBombs);
		Assert.True(!enemy || enemy.GetComponent<Enemy>().health < health);
		Assert.Null(play.Find("BtnBomb"));
	}

	[Fact]
	public void FlareAndRepairDoTheirWork()
	{
		Play play = GameTests.StartRun(0, (armory, options) => { armory.consumablesAmount[1] = 1; armory.consumablesAmount[2] = 1; armory.consumablesEquipped = 2; });
		play.Do("wait 4");
		Player player = Level(play).playerData;
		player.health = 40;
		play.Do("click BtnRepair", "wait 3.5");
		Assert.Equal(player.originHealth, player.health);
		Assert.Equal(0, Level(play).armoryData.consumablesAmount[1]);
		player.StartFlare();
		Assert.Equal(0, Level(play).armoryData.consumablesAmount[2]);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Consumables"));
	}

	[Fact]
	public void RegeneratingSteelHealsOverTime()
	{
		Play play = GameTests.StartRun(0, (armory, options) => armory.itemEquipped[0] = true).Do("wait 4");
		Player player = Level(play).playerData;
		player.UpdateHealth(-50);
		play.Do("wait 5");
		Assert.True(player.health > player.originHealth - 50);
	}

	[Fact]
	public void PauseStopsTimeAndQuitEndsTheRun()
	{
		Play play = GameTests.StartRun().Do("wait 4", "click BtnQuit", "click BtnMusic", "click BtnPause");
		Assert.True(Level(play).isPaused && Time.timeScale < 0.001f);
		Assert.True(Level(play).optionsData.optionMusic);
		Assert.NotEqual("", play.Find("mission1Title").GetComponent<UILabel>().text);
		foreach (string toggle in new[] { "BtnMusic", "BtnSoundFX", "BtnVibration", "BtnInvert" })
			Assert.Single(play.Find(toggle).transform.Children(), child => child.gameObject.active && child.name.EndsWith("Object"));
		float before = Time.time;
		play.Do("click BtnMusic", "click BtnVibration", "wait 2");
		Assert.True(Time.time - before < 0.01f);
		Assert.False(Level(play).optionsData.optionMusic || Level(play).optionsData.optionVibrate);
		play.Do("click BtnResume");
		Assert.Equal(1f, Time.timeScale);
		play.Do("click BtnPause", "click BtnQuit", "wait 4");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(play.Find("GameOverController"));
	}

	[Fact]
	public void CalibrationTakesTheTiltClamped()
	{
		Play play = GameTests.StartRun(1).Do("wait 4", "click BtnPause", "click BtnCalibrate", "tilt -0.9 0 -1", "click CalibrateScreen");
		Assert.Equal(-0.75f, Level(play).optionsData.calibration);
		Assert.Equal(-0.75f, Player.Idle.defaultY);
		Assert.NotNull(play.Find("PauseMenu"));
	}

	[Fact]
	public void TutorialStepsUntilTheLastPopUpIsTapped()
	{
		Play play = GameTests.StartRun(0, (armory, options) => options.skipTutorial = false);
		play.Do("wait 5");
		Assert.IsType<LevelInfo.Tutorial>(Level(play).CurrentState);
		foreach (string popUp in new[] { "TutorialJoypad", "TutorialShootJoypad", "TutorialComplete" })
		{
			Assert.NotNull(play.Find(popUp));
			Assert.True(Time.timeScale < 0.001f);
			play.Do("click " + popUp, "wait 1.5");
		}
		Assert.IsType<LevelInfo.Wave>(Level(play).CurrentState);
		Assert.Equal(1, Level(play).scoreData.wave);
	}

	[Fact]
	public void MissionMetInTheRunIsRewardedAndSaved()
	{
		Play play = GameTests.StartRun();
		play.Get<SavedMissions>("Saved Game").currentMissions = new[] { 0, 11, 23 };
		play.Do("wait 4");
		Assert.Equal(0, play.Get<SavedMissions>("Saved Game").currentMissions[0]);
		LevelInfo level = Level(play);
		GameObject enemy = Drop("EnemyFighter1", new Vector3(0, 0, -10));
		play.Do("wait 0.1");
		for (int i = 0; i < 10; i++) Messenger.Broadcast<GameObject>("EnemyDie", enemy);
		play.Do("wait 3");
		Assert.Equal(1, level.scoreData.medals);
		Assert.Equal("1", play.Find("MedalsText").GetComponent<UILabel>().text);
		Assert.Equal(100, level.scoreData.gold);
		Assert.Equal(1, level.missionsData.missionsProgress[0]);
		level.playerData.UpdateHealth(-1000);
		play.Do("wait 5");
		Assert.Equal(1, play.Restart().Get<SavedMissions>("Saved Game").missionsProgress[0]);
	}

	[Fact]
	public void HitsShakeTheCameraAndVibrateOnlyWhenOn()
	{
		Play play = GameTests.StartRun(0, (armory, options) => options.optionVibrate = false).Do("wait 4");
		Player player = Level(play).playerData;
		player.UpdateHealth(-5);
		Assert.Equal(0, Handheld.vibrations);
		Level(play).optionsData.optionVibrate = true;
		player.UpdateHealth(-5);
		Assert.Equal(1, Handheld.vibrations);
		Drop("rocket", player.transform.position);
		play.Do("wait 0.1");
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
		for (int wave = 2; wave < 40 && !raining; wave++) Level(play).scoreData.IncrementWave();
		Assert.True(raining && play.Find("RainController").renderer.enabled);
	}

	[Fact]
	public void GameOverSavesTotalsAndReturnsToTheMainMenu()
	{
		Play play = GameTests.StartRun();
		LevelInfo level = Level(play);
		level.scoreData.UpdateGold(250);
		level.scoreData.kills = 4;
		level.playerData.UpdateHealth(-1000);
		play.Do("wait 20");
		Assert.Equal("4", play.Find("lblKills").GetComponent<UILabel>().text.Trim());
		Assert.True(play.Printed("Chartboost: interstitial asked") || play.Printed("RevMob: full-screen ad asked") || play.Printed("Etcetera: review prompt asked"));
		play.Do("click BtnFacebook", "click BtnTwitter");
		Assert.True(play.Printed("Facebook: login asked") && play.Printed("Twitter: login asked"));
		play.Do("click BtnMainMenu");
		Assert.Equal("InfiniteSkyMainMenu", play.Scene);
		Assert.Equal(0, play.Get<CurrentScore>("Score").kills);
		play = play.Restart();
		Assert.Equal(1250, play.Get<ArmoryStatus>("Saved Game").playerGold);
		Assert.Equal(4, play.Get<PlayerRecords>("Saved Game").totalKills);
	}
}
