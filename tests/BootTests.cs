/*
 * Boot-time checks driven through Play. One test walks from the language screen to the options
 * scene and expects exactly one cloned Essentials object and no logged errors. The other picks
 * Deutsch in the language popup, sees a label's text change, and checks that a main-menu label
 * matches the localisation table for its key.
 */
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
		UILabel label = play.Find("LabelChooseLanguage").GetComponent<UILabel>();
		string english = label.text;
		play.Do("select LanguageSelection Deutsch");
		Assert.NotEqual(english, label.text);
		play.Do("click BtnChooseLanguage");
		Assert.Equal("InfiniteSkyMainMenu", play.Scene);
		label = play.Find("LabelOptions").GetComponent<UILabel>();
		Assert.Equal(Localization.instance.Get(label.GetComponent<UILanguage>().key), label.text);
	}
}
