using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void EssentialsAreCreatedOnceAndKeptAcrossScenes()
	{
		Play play = new Play().Do("click BtnChooseLanguage", "click ClickOptions");
		Assert.Equal("InfiniteSkyOptionMenu", play.Scene);
		Assert.Single(Engine.SceneObjects(), go => go.name == "Essentials(Clone)");
		Assert.Empty(play.Errors);
	}

	[Fact]
	public void LanguageChoiceSwitchesTheTextOfLocalisedLabels()
	{
		Play play = new Play();
		Assert.Equal(new[] { "Deutsch", "English" }, play.Find("LanguageSelection").GetComponent<UIPopupList>().items);
		play.Do("select LanguageSelection English", "click BtnChooseLanguage");
		string english = Localization.instance.Get("RankCaptain");
		play = new Play().Do("select LanguageSelection Deutsch", "click BtnChooseLanguage");
		Assert.Equal("Deutsch", Localization.instance.currentLanguage);
		Assert.NotEqual(english, Localization.instance.Get("RankCaptain"));
		Assert.Equal("InfiniteSkyMainMenu", play.Scene);
	}
}
