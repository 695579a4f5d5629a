// The host's scenes: the objects each scene holds, named as the scripts look them up, with the
// values an inspector would hold. No art and no layout: a missing model or texture is an empty
// placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Build compares the requested name against this constant in its switch, so it also serves as
	/// the name of the scene built first.
	/// </summary>
	public const string First = "LanguageSelect";
	/// <summary>
	/// Set by CreatePrefabs; until then Essentials hands LoadEssentials an array whose one entry is
	/// null, so CreatePrefabs must run before any Build.
	/// </summary>
	static GameObject essentials;
	static TextAsset[] languages;

	public static void Build(string name)
	{
		switch (name)
		{
			case First: BuildLanguageSelect(); break;
			case "InfiniteSkyMainMenu": BuildMainMenu(); break;
			case "Loading": BuildLoading(); break;
			case "InfiniteSkyOptionMenu": BuildOptions(); break;
			case "InfiniteSkyCreditRoll": BuildCredits(); break;
			case "InfiniteSkyPilotSelect": BuildPilotSelect(); break;
			case "infiniteSkyLoadout": BuildLoadout(); break;
			case "SelectMode": BuildSelectMode(); break;
			case "InfiniteSkyHangarMenu": BuildHangar(); break;
			case "Game": BuildGame(); break;
			// A name with no case of its own still gets the bootstrap and nothing else.
			default: Essentials(); break;
		}
	}

	// ---- helpers ----

	public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		// The tag is set here because scripts find these objects by tag, as LevelInfo.Awake does
		// with "Saved Game" and "Score".
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.AttachLocal(parent.transform);
		// Set last, after the tag and parent, so an inactive object is fully placed before it is
		// switched off.
		go.active = active;
		return go;
	}

	public static T Add<T>(GameObject go, Action<T> init = null) where T : Component
	{
		T c = go.AddComponent<T>();
		// The init callback runs on the new component before it is returned, so callers can fill
		// inspector fields right after AddComponent.
		if (init != null) init(c);
		return c;
	}

	/// <summary>A clickable widget: a UI collider (no physics) and its script.</summary>
	public static GameObject Button<T>(string name, GameObject parent = null, Action<T> init = null, bool active = true) where T : Component
	{
		GameObject go = Obj(name, parent, null, active);
		// The collider and sprite come before the script, so the script's init can already find
		// them on the object.
		Add<BoxCollider>(go).physics = false;
		Add<UISprite>(go);
		Add(go, init);
		return go;
	}

	/// <summary>
	/// Returns the UILabel, not its object; without a key no UILanguage is added and the label
	/// keeps its own text.
	/// </summary>
	public static UILabel Label(string name, GameObject parent = null, string key = null, bool active = true)
	{
		GameObject go = Obj(name, parent, null, active);
		UILabel label = Add<UILabel>(go);
		if (key != null) Add<UILanguage>(go).key = key;
		return label;
	}

	/// <summary>Builds an object kept out of the scene, as a prefab asset.</summary>
	public static GameObject Prefab(Func<GameObject> make)
	{
		GameObject made = null;
		// made is assigned inside the callback, so this returns null if Engine.Build has not run
		// the callback by the time it returns.
		Engine.Build(() => made = Engine.MakePrefab(make()));
		return made;
	}

	/// <summary>Each scene starts with the bootstrap that creates the essentials once.</summary>
	static void Essentials()
	{
		// Each call wraps the one shared prefab in a new one-entry array.
		Add<LoadEssentials>(Obj("LoadEssentials")).essentials = new[] { essentials };
	}

	// ---- prefabs ----

	public static void CreatePrefabs()
	{
		// Sorting by full path fixes the order whatever order the directory lists files in; each
		// asset is named by its file name without extension, so "English.txt" becomes "English",
		// the name startingLanguage refers to.
		languages = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data", "Languages"), "*.txt").OrderBy(f => f)
			.Select(f => new TextAsset(Path.GetFileNameWithoutExtension(f), File.ReadAllText(f))).ToArray();
		essentials = Prefab(() =>
		{
			GameObject root = Obj("Essentials");
			Add<LanguageControllerSingleton>(root);
			GameObject saved = Obj("Saved Game", root, "Saved Game");
			Add<ArmoryStatus>(saved, a =>
			{
				a.itemBought = new bool[7];
				a.itemEquipped = new bool[7];
				a.consumablesAmount = new int[3];
				a.playerGold = 1000;
				a.itemPrice = new[] { 500, 400, 300, 600, 700, 900, 100, 150, 100, 1500, 1500, 1500, 1500 };
				// One entry for each of the five pilot prefab indexes; only pilot 0 starts
				// unlocked.
				a.pilotUnlocked = new[] { true, false, false, false, false };
			});
			Add<PlayerRecords>(saved, r => r.playerRank = 1);
			Add<SavedOptions>(saved, o => { o.optionMusic = true; o.optionSound = true; });
			Add<SavedMissions>(saved, m => m.currentMissions = new[] { -1, -1, -1 });
			Add<SavedGallery>(saved, g => { g.unlockedPhotos = new bool[6]; g.photoPrices = new[] { 100, 200, 300, 400, 500, 1000 }; });
			Add<SaveGameController>(saved);
			Add<CurrentScore>(Obj("Score", root, "Score"));
			GameObject plugins = Obj("PluginsController", root, "PluginsController");
			Add<FlurryController>(plugins);
			Add<InAppPurchaseController>(plugins);
			Add<ChartboostController>(plugins);
			Add<RevmobController>(plugins);
			Add<EtceteraController>(plugins);
			Add<FacebookController>(plugins);
			Add<TwitterController>(plugins);
			return root;
		});
		// Runs after languages and essentials are set.
		CreateGamePrefabs();
	}

	static partial void CreateGamePrefabs();

	// ---- scenes ----

	static void BuildLanguageSelect()
	{
		// Every scene builder starts with the bootstrap, as the default case of Build does.
		Essentials();
		Add<Localization>(Obj("Localization"), l => { l.languages = languages; l.startingLanguage = "English"; });
		GameObject list = Obj("LanguageSelection");
		Add<UIPopupList>(list);
		Add<LanguageSelection>(list);
		Button<BtnChooseLanguage>("BtnChooseLanguage");
		Label("LabelChooseLanguage", null, "ChooseLanguage");
	}

	static void BuildLoading()
	{
		Essentials();
		GameObject loading = Obj("LoadingController");
		// The labels are made inside init and parented to the controller's object, so both fields
		// are filled before Add returns.
		Add<LoadingController>(loading, l => { l.loadingText = Label("LoadingText", loading, "LoadingText1"); l.telegramText = Label("TelegramText", loading, "LoadingDesc1"); });
		Add<RotateLoading>(Obj("RotateLoading"));
	}

	static void BuildMainMenu()
	{
		Essentials();
		Add<MainMenuAds>(Obj("MainMenuAds"));
		// The label is a child of the button object, so the text sits on the clickable widget.
		Label("LabelStart", Button<ClickStart>("ClickStart"), "MainMenuStart");
		Label("LabelHangar", Button<ClickHangar>("ClickHangar"), "MainMenuHangar");
		Label("LabelOptions", Button<ClickOptions>("ClickOptions"), "MainMenuOptions");
		// The only main-menu button with no text label.
		Button<ClickFentaza>("ClickFentaza");
	}
}
