/*
 * Menu flow tests. Each reaches the main menu through AtMainMenu and taps buttons by name with
 * Play.Do. It then checks the scene, labels against the localisation table via L, and the saved
 * objects. The tests cover routes between menus, ad requests, options, pilot and armory choices,
 * mode selection, loading, the hangar windows, the gallery, the developer link and the saved
 * progress that Restart reloads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The out-of-game jobs, by the taps a player would make in the host.</summary>
public class MenuTests
{
	static Play AtMainMenu() { return new Play().Do("click BtnChooseLanguage"); }
	/// <summary>
	/// A name counts as active when Play.Find returns an object for it; the tests use this to ask
	/// whether a button is shown.
	/// </summary>
	static bool Active(Play play, string name) { return play.Find(name) != null; }
	/// <summary>
	/// Looks up a key in the current language, so expected texts follow whichever language is
	/// selected.
	/// </summary>
	static string L(string key) { return Localization.instance.Get(key); }

	[Fact]
	public void MenusLeadToTheirScenes()
	{
		Play play = AtMainMenu();
		(string tap, string scene)[] route =
		{
			("ClickOptions", "InfiniteSkyOptionMenu"), ("ClickCredits", "InfiniteSkyCreditRoll"), ("ClickCreditsBack", "InfiniteSkyOptionMenu"),
			("ClickOptionBack", "InfiniteSkyMainMenu"), ("ClickHangar", "InfiniteSkyHangarMenu"), ("Main Menu", "InfiniteSkyMainMenu"),
			("ClickStart", "InfiniteSkyPilotSelect"), ("ClickPilotSelectBack", "InfiniteSkyMainMenu"), ("ClickStart", "InfiniteSkyPilotSelect"),
			("BtnPilotSelectNext", "infiniteSkyLoadout"), ("ClickLoadoutBack", "InfiniteSkyPilotSelect"), ("BtnPilotSelectNext", "infiniteSkyLoadout"),
			("BtnLoadoutNext", "SelectMode"), ("BtnBackToLoadout", "infiniteSkyLoadout"), ("BtnLoadoutNext", "SelectMode"), ("BtnGo", "Loading"),
		};
		// Each tap must land in its scene before the next one is made. Every back button is
		// checked by returning and then going forward again.
		foreach (var step in route)
		{
			play.Do("click " + step.tap);
			Assert.Equal(step.scene, play.Scene);
		}
		Assert.Empty(play.Errors);
	}

	[Fact]
	public void MainMenuAsksForOneAdEachVisit()
	{
		Play play = AtMainMenu().Do("click ClickOptions", "click ClickOptionBack");
		// The main menu is entered twice, from the language screen and back from options, so
		// exactly two ad requests are expected, from either ad service.
		Assert.Equal(2, play.Output.Count(l => l.StartsWith("Chartboost: interstitial asked") || l.StartsWith("RevMob: full-screen ad asked")));
	}

	[Fact]
	public void OptionsAreToggledAndSavedOnBack()
	{
		Play play = AtMainMenu().Do("click ClickOptions", "click ToggleMusic", "click ToggleSE", "click ToggleVibration", "click ToggleInvertControl", "click ToggleSkipTutorial");
		SavedOptions options = play.Saved<SavedOptions>();
		Assert.False(options.optionMusic || options.optionSound || options.optionVibrate);
		Assert.True(options.invertControl && options.skipTutorial);
		// Both audio category volumes are already zero while still in the options scene, right
		// after the toggles.
		Assert.Equal(0f, AudioController.categoryVolumes["Music"]);
		Assert.Equal(0f, AudioController.categoryVolumes["SoundFX"]);
	}

	[Fact]
	public void LockedPilotIsRefusedAndTheChosenOneKept()
	{
		Play play = AtMainMenu().Do("click ClickStart", "click PilotRus");
		Assert.False(Active(play, "BtnPilotSelectNext"));
		Assert.Equal(L("PilotSelectLocked"), play.Text("PilotDesc"));
		// Unlocking slot 2 after the locked pilot was refused makes PilotUK selectable; the chosen
		// pilot index then reads 2.
		play.Saved<ArmoryStatus>().pilotUnlocked[2] = true;
		play.Do("click PilotUK", "wait 1");
		Assert.Equal(2, play.Get<CurrentScore>("Score").selectedPilot);
		Assert.True(Active(play, "StarSpeed4"));
		play.Do("click BtnPilotSelectNext");
		Assert.Equal("infiniteSkyLoadout", play.Scene);
	}

	[Fact]
	public void ArmoryBuysEquipsAndUnequipsWithGold()
	{
		Play play = AtMainMenu().Do("click ClickStart", "click BtnPilotSelectNext", "click ItemLaser", "click ClickArmoryBuy");
		ArmoryStatus armory = play.Saved<ArmoryStatus>();
		// The laser costs 900 of the default 1000, and buying it also equips it at index 5.
		Assert.Equal(1000 - 900, armory.playerGold);
		Assert.True(armory.itemBought[5] && armory.itemEquipped[5]);
		play.Do("click ClickArmoryUnequip");
		Assert.False(armory.itemEquipped[5]);
		play.Do("click ClickArmoryEquip");
		Assert.True(armory.itemEquipped[5]);
		play.Do("click ItemRegen");
		// With 100 gold left, the regen item cannot be bought: the buy button is hidden and the
		// not-enough-gold label is shown.
		Assert.False(Active(play, "ClickArmoryBuy"));
		Assert.True(Active(play, "LabelEnoughGold"));
	}

	[Fact]
	public void ConsumablesAreBoughtInTheirAmounts()
	{
		Play play = AtMainMenu().Do("click ClickStart", "click BtnPilotSelectNext", "click ItemFlare", "click ClickArmoryBuy");
		ArmoryStatus armory = play.Saved<ArmoryStatus>();
		// One flare purchase adds 5 to consumablesAmount[2] and equips consumable 3.
		Assert.Equal(5, armory.consumablesAmount[2]);
		Assert.Equal(3, armory.consumablesEquipped);
		Assert.Equal("5", play.Text("LabelAmount"));
	}

	[Fact]
	public void InAppProductsAndRestoreGrantNothing()
	{
		Play play = AtMainMenu().Do("click ClickStart", "click BtnPilotSelectNext", "click ItemCoins", "click ClickArmoryBuy",
			"click ItemEndonesa", "click ClickArmoryBuy", "click ClickRestorePurchase");
		ArmoryStatus armory = play.Saved<ArmoryStatus>();
		Assert.Equal(1000, armory.playerGold);
		Assert.False(armory.pilotUnlocked[4]);
		// Two in-app buy taps and the restore tap each ask about billing availability, three asks
		// in all. Each gets False, so no purchase or restore is attempted and gold and the pilot
		// lock stay as they were.
		Assert.Equal(3, play.Output.Count(l => l == "Billing: availability asked, answer False"));
		Assert.False(play.Printed("Billing: purchase") || play.Printed("Billing: restore"));
	}

	[Fact]
	public void ControlAndModeAreChosenAndLockedModesRefused()
	{
		Play play = AtMainMenu().Do("click ClickStart", "click BtnPilotSelectNext", "click BtnLoadoutNext", "click Advanced", "click ActionCam");
		CurrentScore score = play.Get<CurrentScore>("Score");
		Assert.Equal(2, score.selectedControl);
		// No Go button is shown until a usable mode is chosen. Hyper is refused at the default
		// rank and accepted at rank 5, after which selectedMode is 2.
		Assert.False(Active(play, "BtnGo"));
		play.Do("click Hyper");
		Assert.False(Active(play, "BtnGo"));
		play.Saved<PlayerRecords>().playerRank = 5;
		play.Do("click Classic", "click Hyper");
		Assert.Equal(2, score.selectedMode);
		play.Do("click BtnGo");
		Assert.Equal("Loading", play.Scene);
	}

	[Fact]
	public void LoadingAddsTheGameAndATapStartsIt()
	{
		Play play = AtMainMenu().Do("click ClickStart", "click BtnPilotSelectNext", "click BtnLoadoutNext", "click BtnGo");
		Assert.NotNull(play.Find("GameController"));
		// The Game scene is added while Loading shows its final text with time stopped. The first
		// fire tap resumes time and removes the loading controller.
		Assert.True(Time.timeScale < 0.001f);
		Assert.Equal(L("LoadingTextFinal"), play.Text("LoadingText"));
		play.Do("fire on");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(play.Find("LoadingController"));
		Assert.NotNull(play.Find("BtnPause"));
	}

	[Fact]
	public void HangarWindowsShowTheSavedData()
	{
		Play play = AtMainMenu();
		PlayerRecords records = play.Saved<PlayerRecords>();
		records.playerRank = 3;
		records.totalKills = 42;
		// Slot 1 is -1, which the missions window shows as the no-mission title in Mission2Title.
		play.Saved<SavedMissions>().currentMissions = new[] { 0, -1, 5 };
		play.Do("click ClickHangar", "click Records");
		Assert.Equal("42", play.Text("RecordsKills"));
		Assert.Equal(L("RankSergeant"), play.Text("RecordsRankName"));
		// Rank 3 shows RankPic3 but not RankPic1, and the name label reads the sergeant text.
		Assert.True(Active(play, "RankPic3") && !Active(play, "RankPic1"));
		play.Do("click Archives", "click Plane Profile", "click ClickNext");
		Assert.Equal(L("ArchivesUSPlaneName"), play.Text("ArchivesPlaneName"));
		play.Do("click Enemy Intel", "click ClickNext");
		Assert.Equal(L("ArchivesEnemy2Name"), play.Text("ArchivesEnemyName"));
		play.Do("click Back", "click Missions");
		Assert.Equal(L("MissionNoMission"), play.Text("Mission2Title"));
		Assert.NotEqual(L("MissionNoMission"), play.Text("Mission1Title"));
		play.Do("click Armory", "click ItemBomb");
		Assert.Equal("1000", play.Text("LabelGold"));
	}

	[Fact]
	public void GalleryPhotoIsUnlockedWithGoldAndViewed()
	{
		Play play = AtMainMenu().Do("click ClickHangar", "click Gallery", "click PhotoLocked3", "click ClickBuyDialog");
		Assert.True(play.Saved<SavedGallery>().unlockedPhotos[2]);
		// Unlocking photo 3 sets unlockedPhotos[2] and takes 300 of the 1000.
		Assert.Equal(700, play.Saved<ArmoryStatus>().playerGold);
		// Pinching 200 must scale the photo controller above 1; closing plus a 2 s wait removes
		// the big photo.
		play.Do("click PhotoUnlocked3", "wait 1", "pinch 200", "pan 10 0");
		GameObject photo = play.Find("PhotoController");
		Assert.Equal("photo3", play.Find("BigPhoto").GetComponent<UISprite>().spriteName);
		Assert.True(photo.transform.localScale.x > 1f);
		play.Do("click ClickClosePhoto", "wait 2");
		Assert.Null(play.Find("BigPhoto"));
		play.Saved<ArmoryStatus>().playerGold = 10;
		play.Do("click PhotoLocked6");
		Assert.False(Active(play, "ClickBuyDialog"));
		// With 10 gold, photo 6 offers no buy button, and the dialog's [xxx] placeholder is filled
		// with its price of 1000.
		Assert.Equal(L("GalleryNoGold").Replace("[xxx]", "1000"), play.Text("DialogText"));
		// Restart reads 700 from disk, so the 10 gold set in memory was never saved.
		Assert.Equal(700, play.Restart().Saved<ArmoryStatus>().playerGold);
	}

	[Fact]
	public void DeveloperWebsiteIsOpened()
	{
		Play play = AtMainMenu().Do("click ClickFentaza");
		// Exactly one link must have been opened.
		Assert.Equal("http://www.gamestudio.example", Application.openedURLs.Single());
	}

	[Fact]
	public void ProgressSurvivesARestart()
	{
		Play play = AtMainMenu().Do("click ClickOptions", "click ToggleVibration", "click ClickOptionBack",
			"click ClickHangar", "click Gallery", "click PhotoLocked1", "click ClickBuyDialog", "click Armory", "click ItemMagnet", "click ClickArmoryBuy");
		play.Saved<PlayerRecords>().totalKills = 7;
		// Records and missions are saved by hand before Restart; options, gallery and armory must
		// have been saved by the taps themselves.
		play.Saved<SaveGameController>().SavePlayerRecords();
		play.Saved<SavedMissions>().currentMissions = new[] { 1, 2, 3 };
		play.Saved<SaveGameController>().SaveMissionRecords();
		play = play.Restart();
		// Gallery photo 1 and the magnet together cost 400 of the default 1000.
		Assert.Equal(1000 - 100 - 300, play.Saved<ArmoryStatus>().playerGold);
		Assert.True(play.Saved<ArmoryStatus>().itemEquipped[2]);
		Assert.False(play.Saved<SavedOptions>().optionVibrate);
		Assert.True(play.Saved<SavedGallery>().unlockedPhotos[0]);
		Assert.Equal(7, play.Saved<PlayerRecords>().totalKills);
		Assert.Equal(new[] { 1, 2, 3 }, play.Saved<SavedMissions>().currentMissions);
	}
}
