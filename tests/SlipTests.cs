using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The four slips mended in place (SkyHoarder, the gallery's save, the rank's medals and its save).</summary>
public class SlipTests
{
	[Fact]
	public void SkyHoarderCountsTheGoldGainedNotTheRunningTotal()
	{
		Play play = GameTests.StartRun();
		LevelInfo level = play.Get<LevelInfo>("GameController");
		level.armoryData.itemEquipped[2] = true;
		SkyHoarder mission = new SkyHoarder();
		mission.levelData = level;
		mission.Enable();
		for (int i = 0; i < 3; i++) level.scoreData.UpdateGold(10);
		Assert.StartsWith("30 out of", mission.GetProgress());
	}

	[Fact]
	public void BoughtPhotoKeepsItsPriceAfterARestart()
	{
		Play play = new Play();
		GalleryController gallery = null;
		Engine.Build(() =>
		{
			GameObject go = new GameObject("Gallery");
			gallery = go.AddComponent<GalleryController>();
			gallery.thumbsLocked = Enumerable.Range(0, 6).Select(i => new GameObject("locked" + i)).ToArray();
			gallery.thumbsUnlocked = Enumerable.Range(0, 6).Select(i => new GameObject("unlocked" + i)).ToArray();
			gallery.bgBlack = new GameObject("bgBlack").AddComponent<UISprite>();
			gallery.pnlDialog = new GameObject("pnlDialog");
		});
		Runner.Frames(0.1f);
		gallery.BuyPhoto(1);
		play = play.Restart();
		Assert.True(play.Get<SavedGallery>("Saved Game").unlockedPhotos[1]);
		Assert.Equal(1000 - 200, play.Get<ArmoryStatus>("Saved Game").playerGold);
	}

	/// <summary>Ends a run with 2 saved medals and 3 won: 5 in all, rank 2 (3 to 7 medals).</summary>
	static Play GameOverWithFiveMedals()
	{
		Play play = GameTests.StartRun();
		LevelInfo level = play.Get<LevelInfo>("GameController");
		level.recordsData.totalMedals = 2;
		level.scoreData.medals = 3;
		level.playerData.UpdateHealth(-1000);
		return play.Do("wait 30");
	}

	[Fact]
	public void RankCountsEachMedalOnce()
	{
		Assert.Equal(2, GameOverWithFiveMedals().Get<PlayerRecords>("Saved Game").playerRank);
	}

	[Fact]
	public void NewRankIsSavedWhenItIsSet()
	{
		Assert.Equal(2, GameOverWithFiveMedals().Restart().Get<PlayerRecords>("Saved Game").playerRank);
	}
}
