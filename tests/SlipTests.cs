using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The slips mended in place (SkyHoarder, the rank's medals and its save); the gallery's save is checked by MenuTests.</summary>
public class SlipTests
{
	[Fact]
	public void SkyHoarderCountsTheGoldGainedNotTheRunningTotal()
	{
		Play play = GameTests.StartRun();
		LevelInfo level = play.Level;
		level.armoryData.itemEquipped[2] = true;
		SkyHoarder mission = new SkyHoarder();
		mission.levelData = level;
		mission.Enable();
		for (int i = 0; i < 3; i++) level.scoreData.UpdateGold(10);
		Assert.StartsWith("30 out of", mission.GetProgress());
	}

	/// <summary>A run ends with 2 saved medals and 3 won: 5 in all, rank 2 (3 to 7 medals).</summary>
	[Fact]
	public void NewRankCountsEachMedalOnceAndIsSaved()
	{
		Play play = GameTests.StartRun();
		LevelInfo level = play.Level;
		level.recordsData.totalMedals = 2;
		level.scoreData.medals = 3;
		level.playerData.UpdateHealth(-1000);
		play.Do("wait 30");
		Assert.Equal(Localization.instance.Get("EndNewRank"), play.Text("lblRankTitle"));
		Assert.Equal(2, play.Restart().Saved<PlayerRecords>().playerRank);
	}
}
