using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The libraries, services and own classes as the scripts use them.</summary>
public class JoinTests
{
	[Fact]
	public void GoldEventFromCurrentScoreReachesTheHud()
	{
		Play play = GameTests.StartRun();
		play.Get<LevelInfo>("GameController").armoryData.playerGold = 100;
		play.Get<CurrentScore>("Score").UpdateGold(25);
		Assert.Equal("125", play.Find("GoldText").GetComponent<UILabel>().text);
		Assert.Empty(play.Errors);
	}

	[Fact]
	public void TweenCallbackComesAfterItsTimeAndNotBefore()
	{
		new Play();
		GameObject text = null;
		Engine.Build(() => { text = new GameObject("FloatingText"); text.AddComponent<MeshRenderer>(); text.AddComponent<FadeText>(); });
		Runner.Frames(0.9f);
		Assert.True(text);
		Assert.True(text.renderer.material.color.a < 1f);
		Runner.Frames(0.3f);
		Assert.False(text);
	}

	[Fact]
	public void SavesAreReadBackByANewRun()
	{
		Play play = new Play();
		play.Get<ArmoryStatus>("Saved Game").playerGold = 4321;
		play.Get<SavedOptions>("Saved Game").calibration = 0.25f;
		play.Get<SaveGameController>("Saved Game").SaveArmoryStatus();
		play.Get<SaveGameController>("Saved Game").SaveGameOptions();
		play = play.Restart();
		Assert.Equal(4321, play.Get<ArmoryStatus>("Saved Game").playerGold);
		Assert.Equal(0.25f, play.Get<SavedOptions>("Saved Game").calibration);
	}

	[Fact]
	public void UnreadableSaveFileKeepsTheDefaults()
	{
		Play play = new Play();
		play.Get<SaveGameController>("Saved Game").SaveArmoryStatus();
		System.IO.File.WriteAllText(System.IO.Path.Combine(play.Saves, "playerGold.sav"), "value\nnot a number");
		play = play.Restart();
		Assert.Equal(1000, play.Get<ArmoryStatus>("Saved Game").playerGold);
		Assert.True(play.Printed("No armory status detected") || play.Printed("Error loading armory"));
	}

	[Fact]
	public void InAppProductIsRefusedByTheBillingStandIn()
	{
		Play play = new Play();
		ArmoryStatus armory = play.Get<ArmoryStatus>("Saved Game");
		GameObject armoryRoot = null, buy = null;
		Engine.Build(() =>
		{
			armoryRoot = Engine.MakePrefab(new GameObject("Armory"));
			armoryRoot.AddComponent<ArmoryController>().selectedItem = -2;
			buy = new GameObject("ClickArmoryBuy");
			buy.AddComponent<ClickArmoryBuy>().root = armoryRoot;
		});
		Runner.Frames(0.1f);
		buy.SendMessage("OnClick");
		Runner.Frames(0.1f);
		Assert.Equal(1000, armory.playerGold);
		Assert.False(armory.pilotUnlocked[4]);
		Assert.True(play.Printed("Billing: availability asked, answer False"));
		Assert.False(play.Printed("Billing: purchase"));
	}

	[Fact]
	public void StateMachineRefusesAStateNotRegisteredForTheClient()
	{
		Play play = GameTests.StartRun();
		LevelInfo level = play.Get<LevelInfo>("GameController");
		TFSMState before = level.CurrentState;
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
		Runner.Frames(20f);
		Assert.Null(accomplished);
		Time.timeScale = 1f;
		Runner.Frames(16f);
		Assert.Same(mission, accomplished);
	}
}
