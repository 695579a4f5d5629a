// The host's menu scenes: options, credits, pilot select, loadout, select mode and the hangar
// (armory, records, archives, missions and gallery). Objects are named as the scripts look them
// up; the buttons a player taps are named after their script, or after the hangar button they are.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Makes a group named prefix plus "s" holding prefix1 to prefixN, 1-based; Many("StarPower",
	/// 5, root) gives StarPowers with StarPower1 to StarPower5, each set active or inactive by
	/// `active`.
	/// </summary>
	static GameObject Many(string prefix, int count, GameObject parent, bool active = true)
	{
		GameObject group = Obj(prefix + "s", parent);
		for (int i = 1; i <= count; i++) Placeholder(prefix + i, group).active = active;
		return group;
	}

	/// <summary>
	/// Direct children in transform order, which for a group from Many runs 1 to count.
	/// </summary>
	static GameObject[] Children(GameObject group) { return group.transform.Children().Select(t => t.gameObject).ToArray(); }

	/// <summary>A checkbox that calls `function` on `receiver`; radio buttons share their parent.</summary>
	static UICheckbox Checkbox(string name, GameObject parent, GameObject receiver, string function, bool radio = true, bool startsChecked = false)
	{
		GameObject go = Obj(name, parent);
		Add<BoxCollider>(go).physics = false;
		Add<UISprite>(go);
		return Add<UICheckbox>(go, c =>
		{
			c.eventReceiver = receiver;
			c.functionName = function;
			c.startsChecked = startsChecked;
			// Radio boxes take their parent as root, so all checkboxes made under one parent form
			// one group.
			if (radio) c.radioButtonRoot = parent.transform;
		});
	}

	static void BuildOptions()
	{
		Essentials();
		GameObject options = Obj("Options");
		// Each toggle's object is named after its type; AddComponent(Type) returns a plain
		// Component, and Fill still finds the toggle's own fields because it reads GetType at run
		// time.
		foreach (Type toggle in new[] { typeof(ToggleMusic), typeof(ToggleSE), typeof(ToggleVibration), typeof(ToggleInvertControl), typeof(ToggleSkipTutorial) })
		{
			GameObject go = Obj(toggle.Name, options);
			Add<BoxCollider>(go).physics = false;
			Fill(go.AddComponent(toggle));
		}
		Button<ClickOptionBack>("ClickOptionBack", options);
		Button<ClickCredits>("ClickCredits", options);
	}

	static void BuildCredits()
	{
		Essentials();
		Button<ClickCreditsBack>("ClickCreditsBack");
	}

	static void BuildPilotSelect()
	{
		Essentials();
		GameObject root = Obj("PilotSelectController");
		PilotSelectController select = Add<PilotSelectController>(root);
		// Six rows of five, one object per pilot, in the 1-to-5 order Many gives.
		select.fullPilot = Children(Many("FullPilot", 5, root));
		select.pilotPlane = Children(Many("PilotPlane", 5, root));
		select.pilotFlag = Children(Many("PilotFlag", 5, root));
		select.starPower = Children(Many("StarPower", 5, root));
		select.starArmor = Children(Many("StarArmor", 5, root));
		select.starSpeed = Children(Many("StarSpeed", 5, root));
		select.pilotDescLabel = Label("PilotDesc", root, "PilotSelectUS").gameObject;
		select.buttonPilotNext = Button<BtnPilotSelectNext>("BtnPilotSelectNext", root);
		select.root = root;
		GameObject pilots = Obj("Pilots", root);
		string[] names = { "US", "Rus", "UK", "Fr", "Id" };
		// PilotUS calls OnSelectUS on the root, and so on for each name; only US starts checked,
		// matching the PilotSelectUS passed to the description label.
		foreach (string pilot in names) Checkbox("Pilot" + pilot, pilots, root, "OnSelect" + pilot, true, pilot == "US");
		Button<ClickPilotSelectBack>("ClickPilotSelectBack", root);
	}

	/// <summary>The armory window, in the loadout scene and on the hangar's armory tab.</summary>
	static GameObject Armory(GameObject parent)
	{
		// The controller's root is the caller's object, not the armory itself: the loadout root or
		// the hangar's armory frame.
		GameObject armory = Obj("ArmoryController", parent);
		ArmoryController controller = Add<ArmoryController>(armory);
		controller.root = parent;
		GameObject paper = controller.armoryPaper = Obj("DataArmory", armory);
		Add<DataArmory>(paper).root = parent;
		controller.armoryPaperName = Label("ArmoryPaperName", paper, "").gameObject;
		controller.armoryPaperDesc = Label("ArmoryPaperDesc", paper, "").gameObject;
		// Thirteen bought and thirteen equipped stamps, BoughtStamp1 and EquippedStamp1 onward.
		controller.boughtStamp = Children(Many("BoughtStamp", 13, armory));
		controller.equippedStamp = Children(Many("EquippedStamp", 13, armory));
		controller.buttonBuy = Button<ClickArmoryBuy>("ClickArmoryBuy", armory, b => b.root = armory);
		controller.buttonEquip = Button<ClickArmoryEquip>("ClickArmoryEquip", armory, b => b.root = armory);
		controller.buttonUnequip = Button<ClickArmoryUnequip>("ClickArmoryUnequip", armory, b => b.root = armory);
		controller.buttonRestore = Button<ClickRestorePurchase>("ClickRestorePurchase", armory);
		controller.labelPrice = Label("LabelPrice", armory).gameObject;
		controller.labelGold = Label("LabelGold", armory).gameObject;
		controller.labelAmount = Label("LabelAmount", armory).gameObject;
		controller.labelEnoughGold = Label("LabelEnoughGold", armory).gameObject;
		Fill(controller);
		GameObject items = Obj("Items", armory);
		string[] handlers = { "Coins", "Regen", "Crosshair", "Magnet", "ExtraGun", "RapidFire", "Laser", "Bomb", "Repair", "Flare", "Russia", "UK", "France", "Endonesa" };
		// Every item checkbox shares the Items radio group and calls "On" plus its name on the
		// armory, for example OnRegen for ItemRegen.
		foreach (string item in handlers) Checkbox("Item" + item, items, armory, "On" + item);
		return armory;
	}

	static void BuildLoadout()
	{
		Essentials();
		GameObject root = Obj("LoadoutController");
		Armory(root);
		// The two buttons are built inside init, so they exist when its fields are set.
		Add<LoadoutController>(root, l =>
		{
			l.buttonLoadoutGo = Button<BtnLoadoutNext>("BtnLoadoutNext", root);
			l.buttonLoadoutBack = Button<ClickLoadoutBack>("ClickLoadoutBack", root);
		});
	}

	static void BuildSelectMode()
	{
		Essentials();
		GameObject root = Obj("SelectModeMenu");
		GameObject controls = Obj("Controls", root);
		GameObject selector = Obj("BtnSelectController", root);
		BtnSelectController select = Add<BtnSelectController>(selector);
		// Joypad starts checked; Basic and Advanced share its Controls radio group.
		Checkbox("Joypad", controls, selector, "OnJoypadSelected", true, true);
		Checkbox("Basic", controls, selector, "OnBasicSelected");
		Checkbox("Advanced", controls, selector, "OnAdvancedSelected");
		// Found by the name Joypad; renaming that checkbox makes FindChild return null and this
		// line throw.
		select.relateToControlButton = controls.transform.FindChild("Joypad").gameObject;
		GameObject modes = Obj("Modes", root);
		GameObject modeSelector = Obj("BtnSelectGameMode", root);
		BtnSelectGameMode mode = Add<BtnSelectGameMode>(modeSelector, m =>
		{
			m.notificationText = Label("ModeNotification", root, "LoadoutClassicDesc");
			m.lblClassic = Label("LabelClassic", root);
			m.lblAction = Label("LabelAction", root);
			m.lblHyper = Label("LabelHyper", root);
			m.btnGo = Button<BtnGo>("BtnGo", root);
		});
		Checkbox("Classic", modes, modeSelector, "OnClassicSelected", true, true);
		// ActionCam calls OnFPSSelected, the only handler here not named after its checkbox.
		Checkbox("ActionCam", modes, modeSelector, "OnFPSSelected");
		Checkbox("Hyper", modes, modeSelector, "OnHyperSelected");
		Button<BtnBackToLoadout>("BtnBackToLoadout", root);
	}

	static void BuildHangar()
	{
		Essentials();
		GameObject root = Obj("HangarController");
		HangarController hangar = Add<HangarController>(root);
		PilotController pilots = Add<PilotController>(root, p => p.root = root);
		GameObject buttons = hangar.hangarButtons = Obj("HangarButtons", root);
		GameObject archives = hangar.archivesButtons = Obj("ArchivesButtons", root);
		string[] main = { "Armory", "Records", "Archives", "Missions", "Gallery", "Main Menu" }, sub = { "Pilot Profile", "Plane Profile", "Enemy Intel", "Back" };
		// Six main buttons then four archive ones, ten in all, each named after its label with
		// buttonName set to it; names with spaces such as Main Menu stay reachable by Runner's
		// click, which rejoins the words with single spaces.
		hangar.buttonFrames = main.Select(b => Button<ClickAnyHangar>(b, buttons, c => c.buttonName = b))
			.Concat(sub.Select(b => Button<ClickAnyHangar>(b, archives, c => c.buttonName = b))).ToArray();
		// Each button's frame is its own object, set once Button has returned it.
		foreach (GameObject b in hangar.buttonFrames) b.GetComponent<ClickAnyHangar>().buttonFrame = b;

		hangar.armoryFrame = Obj("ArmoryFrame", root);
		Armory(hangar.armoryFrame);
		hangar.recordsFrame = Obj("DataRecords", root);
		Add<DataRecords>(hangar.recordsFrame);
		// Eleven rank pictures, RankPic1 to RankPic11.
		hangar.recordsRankPics = Children(Many("RankPic", 11, hangar.recordsFrame));
		// Labels RecordsMedals, RecordsGold, RecordsWave, RecordsKills and RecordsMissionsDone, in
		// that order.
		hangar.recordsLabels = new[] { "Medals", "Gold", "Wave", "Kills", "MissionsDone" }.Select(n => Label("Records" + n, hangar.recordsFrame).gameObject).ToArray();
		hangar.recordsRankName = Label("RecordsRankName", hangar.recordsFrame, "").gameObject;
		hangar.archivesPaper = Obj("DataArchives", root);
		Add<DataArchives>(hangar.archivesPaper, d => d.root = root);
		foreach (string part in new[] { "Pilot", "Plane", "Enemy" })
		{
			// Sets archivesPilotName, archivesPlaneName and archivesEnemyName, and the Desc twins
			// below, by field name; GetField returns null for a missing name, so these names must
			// match HangarController exactly.
			typeof(HangarController).GetField("archives" + part + "Name").SetValue(hangar, Label("Archives" + part + "Name", hangar.archivesPaper, "").gameObject);
			typeof(HangarController).GetField("archives" + part + "Desc").SetValue(hangar, Label("Archives" + part + "Desc", hangar.archivesPaper, "").gameObject);
		}
		hangar.pilotPics = Obj("PilotPics", root);
		// Five radio checkboxes under PilotPics, each calling OnSelect plus its suffix on the
		// root, where PilotController sits.
		pilots.pilotPics = new[] { "US", "Rus", "UK", "Fr", "Kr" }.Select(p => Checkbox("PilotPic" + p, hangar.pilotPics, root, "OnSelect" + p).gameObject).ToArray();
		hangar.planePics = Obj("PlanePics", root);
		GameObject pics = Many("PlanePic", 12, hangar.planePics);
		// The controller and both arrows each get their own array, all holding the same twelve
		// PlanePic objects.
		Add<PlanePicsController>(pics, p => { p.root = root; p.planePics = Children(pics); });
		Button<ClickNext>("ClickNext", hangar.planePics, c => { c.root = root; c.planePics = Children(pics); });
		Button<ClickPrev>("ClickPrev", hangar.planePics, c => { c.root = root; c.planePics = Children(pics); });
		hangar.missionsFrame = Obj("MissionsFrame", root);
		for (int i = 1; i <= 3; i++)
		{
			// mission1Title to mission3Desc, set by name in the same way.
			typeof(HangarController).GetField("mission" + i + "Title").SetValue(hangar, Label("Mission" + i + "Title", hangar.missionsFrame, "").gameObject);
			typeof(HangarController).GetField("mission" + i + "Desc").SetValue(hangar, Label("Mission" + i + "Desc", hangar.missionsFrame, "").gameObject);
		}
		hangar.galleryPanel = Gallery(root);
		Fill(hangar);
	}

	static GameObject Gallery(GameObject root)
	{
		GameObject panel = Obj("GalleryController", root);
		GalleryController gallery = Add<GalleryController>(panel);
		GameObject photo = gallery.photoControllerObj = Obj("PhotoController", panel);
		PhotoController photoController = Add<PhotoController>(photo);
		photoController.bigPhotoSprite = Placeholder("BigPhoto", photo).GetComponent<UIFilledSprite>();
		photoController.blackBgSprite = Placeholder("PhotoBlackBg", photo).GetComponent<UISprite>();
		photoController.closeButtonSprite = Button<ClickClosePhoto>("ClickClosePhoto", photo, c => c.photoController = photoController).GetComponent<UISprite>();
		// The full-screen photo is hidden until a thumbnail is tapped.
		foreach (Component part in new Component[] { photoController.bigPhotoSprite, photoController.blackBgSprite, photoController.closeButtonSprite }) part.gameObject.active = false;
		// Six locked thumbnails, PhotoLocked1 to PhotoLocked6, beside six unlocked ones.
		gallery.thumbsLocked = Enumerable.Range(1, 6).Select(i => Button<ClickUnlockPhoto>("PhotoLocked" + i, panel)).ToArray();
		// Unlocked thumbnail i opens sprite "photo" plus i, so PhotoUnlocked3 shows photo3; each
		// lambda keeps its own i.
		gallery.thumbsUnlocked = Enumerable.Range(1, 6).Select(i => Button<ClickSeePhoto>("PhotoUnlocked" + i, panel, c => { c.photoController = photoController; c.bigPhotoSpriteName = "photo" + i; })).ToArray();
		gallery.bgBlack = Placeholder("GalleryBlackBg", panel).GetComponent<UISprite>();
		GameObject dialog = gallery.pnlDialog = Obj("PhotoDialog", panel);
		// Both dialog buttons point back at the gallery controller.
		gallery.btnOK = Button<ClickBuyDialog>("ClickBuyDialog", dialog, c => c.galleryController = gallery);
		gallery.btnCancel = Button<ClickCloseDialog>("ClickCloseDialog", dialog, c => c.galleryController = gallery);
		gallery.lblDialog = Label("DialogText", dialog).gameObject;
		gallery.lblGold = Label("DialogGold", dialog).gameObject;
		// Filled last, after every field above is set.
		Fill(gallery);
		return panel;
	}
}
