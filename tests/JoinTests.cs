/*
 * Tests of the save files, the state machine and the mission timer. The save test writes a
 * non-number line into save files under play.Saves and restarts to see which saves still load. The
 * state-machine test asks LevelInfo for a state of another class. The timer test steps frames
 * first at zero time scale and then at normal scale.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The libraries, services and own classes as the scripts use them.</summary>
public class JoinTests
{
	[Fact]
	public void UnreadableSaveFileKeepsTheDefaults()
	{
		Play play = new Play();
		play.Saved<ArmoryStatus>().playerGold = 700;
		SaveGameController saves = play.Saved<SaveGameController>();
		saves.SaveGameOptions();
		saves.SavePlayerRecords();
		saves.SaveArmoryStatus();
		// Unreadable options and records leave the saves after them to load.
		foreach (string file in new[] { "optionMusic.sav", "playerRank.sav" })
			System.IO.File.WriteAllText(System.IO.Path.Combine(play.Saves, file), "value\nnot a number");
		play = play.Restart();
		Assert.Equal(700, play.Saved<ArmoryStatus>().playerGold);
		System.IO.File.WriteAllText(System.IO.Path.Combine(play.Saves, "playerGold.sav"), "value\nnot a number");
		play = play.Restart();
		// A broken gold file falls back to 1000 and logs one of two messages.
		Assert.Equal(1000, play.Saved<ArmoryStatus>().playerGold);
		Assert.True(play.Printed("No armory status detected") || play.Printed("Error loading armory"));
	}

	[Fact]
	public void StateMachineRefusesAStateNotRegisteredForTheClient()
	{
		Play play = GameTests.StartRun();
		LevelInfo level = play.Level;
		TFSMState before = level.CurrentState;
		// BossTurret.Idle is not registered for LevelInfo, so the state stays the same and a "not
		// registered" error is logged.
		TFSM.Instance.SetState(level, typeof(BossTurret.Idle));
		Assert.Same(before, level.CurrentState);
		Assert.Contains(play.Errors, e => e.Contains("not registered"));
	}

	[Fact]
	public void MissionTimerFreezesWithTimeScale()
	{
		new Play();
		Mission accomplished = null;
		Messenger.AddListener<Mission>("MissionAccomplished", m => accomplished = m);
		Avoidance mission = new Avoidance();
		mission.Enable();
		Time.timeScale = 0f;
		// Twenty seconds at zero time scale must not finish the mission; sixteen more at normal
		// scale must.
		Runner.Frames(20f);
		Assert.Null(accomplished);
		Time.timeScale = 1f;
		Runner.Frames(16f);
		Assert.Same(mission, accomplished);
	}
}
