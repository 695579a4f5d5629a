/*
 * Whole-run play tests, plus two helpers the in-game tests reuse. StartRun passes the language
 * screen, writes skipTutorial and the chosen control, loads the Loading scene and taps through it.
 * Hunt then steers the stick toward the nearest Enemy-tagged object. The single test follows one
 * run from the intro, through wave one and its boss, to a Zeppelin pass in wave two and finally
 * game over.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>A run started through the loading screen's tap, with the tutorial skipped.</summary>
	internal static Play StartRun(int control = 0, System.Action<ArmoryStatus, SavedOptions> setup = null)
	{
		Play play = new Play().Do("click BtnChooseLanguage");
		play.Saved<SavedOptions>().skipTutorial = true;
		play.Get<CurrentScore>("Score").selectedControl = control;
		// The setup callback runs after skipTutorial is set, so a test can turn the tutorial back
		// on; all of it happens before Loading is loaded.
		if (setup != null) setup(play.Saved<ArmoryStatus>(), play.Saved<SavedOptions>());
		Application.LoadLevel("Loading");
		Runner.Frames(0.5f);
		// Half a second of frames lets Loading settle; fire on then off is the tap that starts the
		// run.
		play.Do("fire on", "fire off");
		return play;
	}

	/// <summary>Steers toward the nearest enemy with the stick, firing or not, as a player would.</summary>
	internal static void Hunt(Play play, float seconds, bool fire = true)
	{
		Transform player = play.Level.playerObject.transform;
		play.Do(fire ? "fire on" : "fire off");
		// Each pass takes 0.25 of the seconds budget but runs only 0.15 s of frames. So Hunt(play,
		// 1) sends four stick commands over 0.6 s of game time.
		for (float t = 0; t < seconds; t += 0.25f)
		{
			GameObject target = GameObject.FindGameObjectsWithTag("Enemy").OrderBy(e => Vector3.Distance(e.transform.position, player.position)).FirstOrDefault();
			Vector3 d = target ? target.transform.position - player.position : Vector3.zero;
			// Each axis of the offset is clamped to -1..1 and formatted invariantly, so a target 5
			// left and 0.3 above gives "stick -1 0.3" even under a decimal-comma culture. With no
			// enemy the stick is centred.
			Runner.Command(System.FormattableString.Invariant($"stick {Mathf.Clamp(d.x, -1, 1)} {Mathf.Clamp(d.y, -1, 1)}"));
			Runner.Frames(0.15f);
		}
	}

	[Fact]
	public void RunFromIntroThroughWavesToGameOver()
	{
		Play play = StartRun();
		LevelInfo level = play.Level;
		CurrentScore score = play.Get<CurrentScore>("Score");
		Assert.Equal("PlayerUS(Clone)", level.playerObject.name);
		Assert.All(new[] { 1, 2, 3, 4, 5, 6 }, i => Assert.Null(play.Find("sign" + i)));

		play.Do("wait 4");
		Assert.IsType<Player.Idle>(level.playerData.CurrentState);
		Assert.Equal(1, score.wave);
		play.Do("stick 1 0", "wait 3");
		float x = level.playerObject.transform.position.x;
		Assert.True(x != 0 && System.Math.Abs(x) <= level.playerData.movementLimit);

		Hunt(play, 30);
		Assert.True(score.kills > 0);
		Assert.Equal(score.kills, int.Parse(play.Text("KillsText").Replace(" ", "")));

		// At most 60 one-second hunts, stopping as soon as the level is in its boss state.
		for (int i = 0; i < 60 && !(level.CurrentState is LevelInfo.SpawnBoss); i++) Hunt(play, 1);
		Assert.IsType<LevelInfo.SpawnBoss>(level.CurrentState);
		GameObject boss = Engine.SceneObjects().First(go => go.name.StartsWith("Boss"));
		boss.GetComponent<Enemy>().UpdateHealth(-10000);
		for (int i = 0; i < 30 && score.wave < 2; i++) play.Do("wait 1");
		Assert.Equal("2", play.Text("WaveText"));

		// A Zeppelin, as the later waves spawn it, crosses the screen firing and leaves.
		play.Do("fire off", "wait 1");
		GameObject prefab = Scenes.prefabs["EnemyZeppelin"];
		Transform zeppelin = ((GameObject)Object.Instantiate(prefab, prefab.transform.position, prefab.transform.rotation)).transform;
		bool fired = false;
		// Each pass steps one frame and records whether an enemy bullet is within 2 units of the
		// Zeppelin; the loop ends once the Zeppelin is destroyed or after 400 frames.
		for (int i = 0; i < 400 && zeppelin; i++, Runner.Frames(Runner.FrameTime))
			fired |= Engine.SceneObjects().Any(go => go.name == "enemyBullet(Clone)" && Vector3.Distance(go.transform.position, zeppelin.position) < 2);
		Assert.True(fired && !zeppelin);

		// A buff picked up while hunting may have made the player invincible for a while.
		level.playerData.godMode = false;
		level.playerData.UpdateHealth(-1000);
		play.Do("wait 5");
		Assert.NotNull(play.Find("GameOverController"));
		Assert.Empty(play.Errors);
	}
}
