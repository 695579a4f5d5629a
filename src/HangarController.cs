/*
 * Runs the hangar screen as a small window state machine. Each "HangarButtonClick" message carries
 * the clicked button's frame and name. OnHangarButtonClick ends the flurryController event of the
 * window being left, sends every frame off-screen with iTween and slides in the frame for the new
 * window. That frame is then filled from components on the "Saved Game" object or on the archive
 * paper. hangarState holds the window just chosen and lastHangarState the one open before the
 * click. Every panel has a show and a hide coordinate along one axis, set in Start and used by the
 * paired Show/Hide methods.
 */
using UnityEngine;

public class HangarController : MonoBehaviour {
	
	public UISprite blackBg;
	public GameObject hangarButtons;
	public GameObject archivesButtons;
	public GameObject galleryPanel;
	/// <summary>
	/// Every frame here is reset to the released sprite on each click, before the clicked frame is
	/// set to pressed.
	/// </summary>
	public GameObject[] buttonFrames;
	public GameObject armoryFrame;
	public GameObject recordsFrame;
	
	public GameObject[] recordsRankPics;
	public GameObject recordsRankName;
	public GameObject[] recordsLabels;
	
	public GameObject scrollViewCam;
	
	public GameObject archivesPaper;
	public GameObject archivesPilotName;
	public GameObject archivesPilotLabel;
	public GameObject archivesPilotDesc;
	public GameObject archivesPlaneName;
	public GameObject archivesPlaneLabel;
	public GameObject archivesPlaneDesc;
	public GameObject archivesEnemyName;
	public GameObject archivesEnemyLabel;
	public GameObject archivesEnemyDesc;
	
	public GameObject pilotPics;
	public GameObject planePics;
	public GameObject savedGame;
	
	/// <summary>
	/// Holds Hangar.HangarWindow values cast to int and is compared against lastHangarState on each
	/// click.
	/// </summary>
	public int hangarState = 0;
	/// <summary>
	/// pilotState indexes the pilot arrays directly from 0, while planeState and enemyState are
	/// 1-based and have 1 subtracted when read.
	/// </summary>
	public int pilotState;
	public int planeState;
	public int enemyState;
	
	/// <summary>
	/// -1 matches no window, so the first click of any button, Back included, passes the "not
	/// already open" test.
	/// </summary>
	private int lastHangarState = -1;
	
	/// <summary>
	/// Target local x coordinates passed to iTween.MoveTo; the same pair serves both the hangar
	/// buttons and the archive buttons.
	/// </summary>
	private float buttonHide;
	private float buttonShow;
	
	private float armoryFrameHide;
	private float armoryFrameShow;
	private int armoryGold;
	private int armoryEquipConsumables;
	/// <summary>
	/// Indexed by ArmoryBtn values cast to int; three slots.
	/// </summary>
	private int[] armoryBuyAmount;
	
	private float recordsFrameHide;
	private float recordsFrameShow;
	
	private float archivesPaperHide;
	private float archivesPaperShow;
	
	private float pilotPicsHide;
	private float pilotPicsShow;
	
	private float planePicsHide;
	private float planePicsShow;
	
	private float galleryPanelShow;
	private float galleryPanelHide;
	
	/// <summary>
	/// Given to iTween as "speed", a rate rather than a duration, so longer slides take longer.
	/// </summary>
	private float animSpeed;
	
	private FlurryController flurryController;
	
	//Missions
	public GameObject missionsFrame;
	public GameObject mission1Title;
	public GameObject mission1Desc;
	public GameObject mission1Medal;
	public GameObject mission1Icon;

	public GameObject mission2Title;
	public GameObject mission2Desc;
	public GameObject mission2Medal;
	public GameObject mission2Icon;

	public GameObject mission3Title;
	public GameObject mission3Desc;
	public GameObject mission3Medal;
	public GameObject mission3Icon;

	private float missionsFrameHide;
	private float missionsFrameShow;
	
	/// <summary>
	/// The only subscription; it is removed in the Main Menu branch just before the next scene
	/// loads.
	/// </summary>
	private void OnEnable()
	{
		Messenger.AddListener<GameObject, string>("HangarButtonClick", OnHangarButtonClick);
	}
	
	private void Start()
	{
		// Replaces whatever object was assigned in the inspector with the one found by tag.
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
		
		hangarState = (int)Hangar.HangarWindow.Normal;		
		
		// Main Buttons
		buttonHide = -400;
		buttonShow = 0;	
		
		// Armory Frame
		armoryFrameHide = 750;
		armoryFrameShow = -40;
		
		armoryBuyAmount = new int[3];
		armoryBuyAmount[(int)ArmoryBtn.Pay50]   = 2;
		armoryBuyAmount[(int)ArmoryBtn.Pay100]   = 2;		
		armoryBuyAmount[(int)ArmoryBtn.Pay250]   = 5;	
		
		// Photos
		galleryPanelHide = 1050;
		galleryPanelShow = 140;
		
		// Records Frame
		recordsFrameHide = 750;
		recordsFrameShow = -20;
		
		// Archives Frame
		archivesPaperHide = -500;
		archivesPaperShow = 30;
		
		// Clears the three description areas so the archive paper starts blank.
		HidePilotDesc();
		HidePlaneDesc();
		HideEnemyDesc();
		
		// Pilot Pics
		pilotPicsHide = 200;
		pilotPicsShow = 0;
		
		// Plane Pics
		planePicsHide = 200;
		planePicsShow = 0;
		
		animSpeed = 500;
		
		// Slides the main hangar buttons to x 0 when the scene starts.
		ShowHangarButtons();
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
		
		//Missions
		missionsFrameHide = -700;
		missionsFrameShow = 0;
	}
	
	void UpdateAlpha(float alpha)
	{
		blackBg.alpha = alpha;
	}
	
	/// <summary>
	/// Example: with Records open, clicking Armory ends the records event in the switch, then the
	/// Armory branch starts the armory event, hides all frames and shows the armory frame.
	/// </summary>
	private void OnHangarButtonClick(GameObject buttonFrame, string theButton)
	{
		// Every frame is drawn released first; the clicked one is set to pressed at the end of
		// this method.
		TurnOnAllButtons();
		
		// Ends the open window's event only when a different button was clicked, so clicking the
		// open window's button again keeps its event running. Archives, Main Menu and Normal have
		// no case here and end nothing.
		switch(lastHangarState)
		{			
			case (int)Hangar.HangarWindow.Armory:			
				if(theButton != "Armory")
					flurryController.EndHangarArmoryEvent();
				break;
			
			case (int)Hangar.HangarWindow.Records:
				if(theButton != "Records")
					flurryController.EndRecordsEvent();
				break;
				
			case (int)Hangar.HangarWindow.Pilot:
				if(theButton != "Pilot Profile")
					flurryController.EndPilotProfileEvent();
				break;
				
			case (int)Hangar.HangarWindow.Plane:
				if(theButton != "Plane Profile")
					flurryController.EndPlaneProfileEvent();
				break;
				
			case (int)Hangar.HangarWindow.Enemy:
				if(theButton != "Enemy Intel")
					flurryController.EndEnemyIntelEvent();
				break;
				
			case (int)Hangar.HangarWindow.Missions:
				if(theButton != "Missions")
					flurryController.EndHangarMissionsEvent();
				break;
				
			case (int)Hangar.HangarWindow.Gallery:
				if(theButton != "Gallery")
					flurryController.EndGalleryEvent();
				break;
		}
		
		// Every branch also needs its window not to be open already. A repeated click falls
		// through all of them and leaves hangarState unchanged.
		if(theButton == "Armory" && lastHangarState != (int)Hangar.HangarWindow.Armory)
		{
			hangarState = (int)Hangar.HangarWindow.Armory;
			flurryController.StartHangarArmoryEvent();
			
			HideAllFrames();
			ShowArmoryFrame();
		}
		else if(theButton == "Records" && lastHangarState != (int)Hangar.HangarWindow.Records)
		{	
			hangarState = (int)Hangar.HangarWindow.Records;
			flurryController.StartRecordsEvent();
			
			HideAllFrames();
			ShowRecordsFrame();
		}
		else if(theButton == "Archives" && lastHangarState != (int)Hangar.HangarWindow.Archives)
		{
			// Swaps the main hangar buttons for the archive sub-buttons and starts no event.
			hangarState = (int)Hangar.HangarWindow.Archives;

			HideHangarButtons();
			HideAllFrames();
			ShowArchivesButtons();
		}
		else if(theButton == "Missions" && lastHangarState != (int)Hangar.HangarWindow.Missions)
		{
			hangarState = (int)Hangar.HangarWindow.Missions;
			flurryController.StartHangarMissionsEvent();
			
			HideAllFrames();
			ShowMissionsFrame();
		}
		else if(theButton == "Gallery" && lastHangarState != (int)Hangar.HangarWindow.Gallery)
		{
			hangarState = (int)Hangar.HangarWindow.Gallery;
			flurryController.StartGalleryEvent();
			
			HideAllFrames();
			ShowGalleryPanel();
		}
		else if(theButton == "Main Menu" && lastHangarState != (int)Hangar.HangarWindow.MainMenu)
		{	
			hangarState = (int)Hangar.HangarWindow.MainMenu;
			
			// Hides everything and saves the armory status, then unsubscribes so this handler is
			// not left registered when the main menu scene loads.
			HideHangarButtons();
			HideArchivesButtons();
			HideAllFrames();
			
			savedGame.GetComponent<SaveGameController>().SaveArmoryStatus();
			Messenger.RemoveListener<GameObject, string>("HangarButtonClick", OnHangarButtonClick);
			Application.LoadLevel("InfiniteSkyMainMenu");
		}
		else if(theButton == "Pilot Profile" && lastHangarState != (int)Hangar.HangarWindow.Pilot)
		{
			hangarState = (int)Hangar.HangarWindow.Pilot;
			flurryController.StartPilotProfileEvent();
			
			// HideAllFrames has just set pilotState to 0, so the first pilot's name and
			// description are shown before PilotController resets its own selection.
			HideAllFrames();
			ShowPilotPics();
			ShowArchivesPaper();
			
			ShowPilotDesc(pilotState, pilotState);
			base.GetComponent<PilotController>().ResetSelection();
		}
		else if(theButton == "Plane Profile" && lastHangarState != (int)Hangar.HangarWindow.Plane)
		{
			hangarState = (int)Hangar.HangarWindow.Plane;
			flurryController.StartPlaneProfileEvent();
			
			HideAllFrames();
			ShowPlanePics();
			ShowArchivesPaper();
			
			// planeState is 1 after HideAllFrames, so ShowPlaneDesc reads planeName[0].
			ShowPlaneDesc(planeState);
		}
		else if(theButton == "Enemy Intel" && lastHangarState != (int)Hangar.HangarWindow.Enemy)
		{
			hangarState = (int)Hangar.HangarWindow.Enemy;
			flurryController.StartEnemyIntelEvent();
			
			HideAllFrames();
			// Enemy Intel reuses the plane pictures panel, together with the archive paper.
			ShowPlanePics();
			ShowArchivesPaper();
			
			ShowEnemyDesc(enemyState);
		}
		else if(theButton == "Back" && lastHangarState != (int)Hangar.HangarWindow.Normal)
		{
			// Back returns to Normal: it hides the archive sub-buttons and frames and brings back
			// the main hangar buttons.
			hangarState = (int)Hangar.HangarWindow.Normal;
			
			HideArchivesButtons();
			HideAllFrames();
			ShowHangarButtons();
		}
		
		// Stored after the branching so the next click compares against the window now open.
		lastHangarState = hangarState;
		buttonFrame.GetComponent<UISprite>().spriteName = "button-empty-down@2x.png";
	}
	
	private void TurnOnAllButtons()
	{
		foreach(GameObject button in buttonFrames)
			button.GetComponent<UISprite>().spriteName = "button-empty-up@2x.png";
	}
	
	/// <summary>
	/// Sends every panel to its hide position whether it is showing or not, then resets the
	/// selection indexes to pilot 0, plane 1 and enemy 1.
	/// </summary>
	private void HideAllFrames()
	{
		HideArmoryFrame();
		HideRecordsFrame();
		HideMissionsFrame();
		HideArchivesPaper();
		HideGalleryPanel();
		
		HidePilotPics();
		HidePilotDesc();
		HideEnemyDesc();
		HidePlanePics();
		HidePlaneDesc();
		
		pilotState = 0;
		planeState = 1;
		enemyState = 1;
	}
	
	private void ShowHangarButtons()
	{
		iTween.MoveTo(this.hangarButtons, iTween.Hash("x", this.buttonShow, "speed", this.animSpeed, "easetype", iTween.EaseType.linear));
	}
	
	private void HideHangarButtons()
	{
		iTween.MoveTo(this.hangarButtons, iTween.Hash("x", this.buttonHide, "speed", this.animSpeed, "easetype", iTween.EaseType.linear));
	}
	
	private void ShowArchivesButtons()
	{	
		iTween.MoveTo(this.archivesButtons, iTween.Hash("x", this.buttonShow, "speed", this.animSpeed, "easetype", iTween.EaseType.linear));
	}
	
	private void HideArchivesButtons()
	{
		iTween.MoveTo(this.archivesButtons, iTween.Hash("x", this.buttonHide, "speed", this.animSpeed, "easetype", iTween.EaseType.linear));
	}
	
	private void ShowArmoryFrame()
	{		
		iTween.MoveTo(this.armoryFrame, iTween.Hash("x", this.armoryFrameShow, "speed", this.animSpeed, "easetype", iTween.EaseType.easeOutExpo));
		// The scroll view camera jumps to a fixed local position with no animation whenever the
		// armory opens.
		this.scrollViewCam.transform.localPosition = new Vector3(1600, 30, 0);
	}
	
	private void HideArmoryFrame()
	{
		iTween.MoveTo(this.armoryFrame, iTween.Hash("x", this.armoryFrameHide, "speed", this.animSpeed, "easetype", iTween.EaseType.easeOutExpo));
	}
	
	private void ShowRecordsFrame()
	{		
		iTween.MoveTo(this.recordsFrame, iTween.Hash("x", this.recordsFrameShow, "speed", this.animSpeed, "easetype", iTween.EaseType.easeOutExpo));
		ShowRecords();
	}
	
	private void HideRecordsFrame()
	{
		iTween.MoveTo(this.recordsFrame, iTween.Hash("x", this.recordsFrameHide, "speed", this.animSpeed, "easetype", iTween.EaseType.easeOutExpo));
	}
	
	private void ShowMissionsFrame()
	{
		// The missions frame slides along y, while the armory, records and gallery panels slide
		// along x.
		iTween.MoveTo(this.missionsFrame, iTween.Hash("y", this.missionsFrameShow, "speed", this.animSpeed, "easetype", iTween.EaseType.easeOutExpo));
		ShowMissions();
	}
	
	private void HideMissionsFrame()
	{
		iTween.MoveTo(this.missionsFrame, iTween.Hash("y", this.missionsFrameHide, "speed", this.animSpeed, "easetype", iTween.EaseType.easeOutExpo));
	}
	
	private void ShowArchivesPaper()
	{
		iTween.MoveTo(this.archivesPaper, iTween.Hash("y", this.archivesPaperShow, "speed", this.animSpeed, "easetype", iTween.EaseType.easeOutExpo));
	}
	
	private void HideArchivesPaper()
	{
		iTween.MoveTo(this.archivesPaper, iTween.Hash("y", this.archivesPaperHide, "speed", this.animSpeed, "easetype", iTween.EaseType.easeOutExpo));
	}
	
	private void ShowGalleryPanel()
	{
		iTween.MoveTo(this.galleryPanel, iTween.Hash("x", this.galleryPanelShow, "speed", this.animSpeed, "easetype", iTween.EaseType.easeOutExpo));
	}
	
	private void HideGalleryPanel()
	{
		iTween.MoveTo(this.galleryPanel, iTween.Hash("x", this.galleryPanelHide, "speed", this.animSpeed, "easetype", iTween.EaseType.easeOutExpo));
	}
	
	private void ShowPilotPics()
	{
		iTween.MoveTo(this.pilotPics, iTween.Hash("y", this.pilotPicsShow, "speed", this.animSpeed, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	private void HidePilotPics()
	{
		iTween.MoveTo(this.pilotPics, iTween.Hash("y", this.pilotPicsHide, "speed", this.animSpeed, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	private void ShowPlanePics()
	{
		iTween.MoveTo(this.planePics, iTween.Hash("y", this.planePicsShow, "speed", this.animSpeed, "easetype", iTween.EaseType.easeInOutExpo));
		// Clears the pictures on the first PlanePicsController among the panel's children each
		// time the panel is shown.
		this.planePics.GetComponentInChildren<PlanePicsController>().ClearPics();
	}
	
	private void HidePlanePics()
	{
		iTween.MoveTo(this.planePics, iTween.Hash("y", this.planePicsHide, "speed", this.animSpeed, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	/// <summary>
	/// Fills three fixed slots. Each currentMissions entry is an index into missions, and -1 means
	/// an empty slot. Example: {4, -1, 7} fills slot 1 from missions[4] and slot 3 from
	/// missions[7]. Slot 2 then shows "MissionNoMission" with "-" as its description.
	/// </summary>
	private void ShowMissions()
	{
		SavedMissions missions = savedGame.GetComponent<SavedMissions>();
		
		if(missions.currentMissions[0] != -1)
		{
			mission1Title.GetComponent<UILanguage>().key = (missions.missions[missions.currentMissions[0]] as Mission).key;
			mission1Title.GetComponent<UILanguage>().RefreshWidget();
			
			// The description key comes from GetDescription rather than a stored field.
			mission1Desc.GetComponent<UILanguage>().key = (missions.missions[missions.currentMissions[0]] as Mission).GetDescription();
			mission1Desc.GetComponent<UILanguage>().RefreshWidget();
			
			ChooseMedal(mission1Medal, (missions.missions[missions.currentMissions[0]] as Mission));
			DisplayIcon(mission1Icon, (missions.missions[missions.currentMissions[0]] as Mission));
		}
		else
		{
			// An empty slot sets its title key, writes "-" straight into the description label and
			// deactivates its medal and icon.
			mission1Title.GetComponent<UILanguage>().key = "MissionNoMission";
			mission1Title.GetComponent<UILanguage>().RefreshWidget();
			mission1Desc.GetComponent<UILabel>().text = "-";
			mission1Medal.active = false;
			mission1Icon.active = false;
		}
		
		
		if(missions.currentMissions[1] != -1)
		{
			mission2Title.GetComponent<UILanguage>().key = (missions.missions[missions.currentMissions[1]] as Mission).key;
			mission2Title.GetComponent<UILanguage>().RefreshWidget();
			
			mission2Desc.GetComponent<UILanguage>().key = (missions.missions[missions.currentMissions[1]] as Mission).GetDescription();
			mission2Desc.GetComponent<UILanguage>().RefreshWidget();
			
			ChooseMedal(mission2Medal, (missions.missions[missions.currentMissions[1]] as Mission));
			DisplayIcon(mission2Icon, (missions.missions[missions.currentMissions[1]] as Mission));
		}
		else
		{
			mission2Title.GetComponent<UILanguage>().key = "MissionNoMission";
			mission2Title.GetComponent<UILanguage>().RefreshWidget();
			mission2Desc.GetComponent<UILabel>().text = "-";
			mission2Medal.active = false;
			mission2Icon.active = false;
		}
		
		
		if(missions.currentMissions[2] != -1)
		{
			mission3Title.GetComponent<UILanguage>().key = (missions.missions[missions.currentMissions[2]] as Mission).key;
			mission3Title.GetComponent<UILanguage>().RefreshWidget();
			
			mission3Desc.GetComponent<UILanguage>().key = (missions.missions[missions.currentMissions[2]] as Mission).GetDescription();
			mission3Desc.GetComponent<UILanguage>().RefreshWidget();
			
			ChooseMedal(mission3Medal, (missions.missions[missions.currentMissions[2]] as Mission));
			DisplayIcon(mission3Icon, (missions.missions[missions.currentMissions[2]] as Mission));
		}
		else
		{
			mission3Title.GetComponent<UILanguage>().key = "MissionNoMission";
			mission3Title.GetComponent<UILanguage>().RefreshWidget();
			mission3Desc.GetComponent<UILabel>().text = "-";
			mission3Medal.active = false;
			mission3Icon.active = false;
		}
	}
	
	private void ChooseMedal(GameObject medalSprite, Mission theMission)
	{
		// medalReward is compared with Mission.Medal values cast to int, and each medal gets its
		// own sprite and scale. Any other value leaves the sprite as it was.
		switch (theMission.medalReward)
		{
			case (int)Mission.Medal.Bronze:
				medalSprite.GetComponent<UISprite>().spriteName = "medal1";
				medalSprite.transform.localScale = new Vector3(14, 25, 1);
				break;
				
			case (int)Mission.Medal.Silver:
				medalSprite.GetComponent<UISprite>().spriteName = "medal2";
				medalSprite.transform.localScale = new Vector3(26, 25, 1);
				break;
				
			case (int)Mission.Medal.Gold:
				medalSprite.GetComponent<UISprite>().spriteName = "medal3";
				medalSprite.transform.localScale = new Vector3(27, 31, 1);
				break;
		}
	}
	
	private void DisplayIcon(GameObject iconSprite, Mission theMission)
	{
		UISprite icon = iconSprite.GetComponent<UISprite>();
		icon.spriteName = theMission.iconFilename;
		icon.transform.localScale = new Vector3(82, 82, 1);
	}
	
	private void ShowRecords()
	{
		var records = savedGame.GetComponent<PlayerRecords>();
		DataRecords recordsData = recordsFrame.GetComponent<DataRecords>();
		
		// playerRank is 1-based: rank 1 shows recordsRankPics[0] and rankKey[0]. All rank pictures
		// are deactivated first, so only that one stays visible.
		int rankIndex = records.playerRank - 1;
		
		for(int i = 0; i < recordsRankPics.Length; i++)
		{
			recordsRankPics[i].active = false;
		}
		recordsRankPics[rankIndex].active = true;
		
		recordsRankName.GetComponent<UILanguage>().key = records.rankKey[rankIndex];
		recordsRankName.GetComponent<UILanguage>().RefreshWidget();
		
		// Label texts come from DataRecords on the records frame, not from PlayerRecords. The
		// order is medal, gold, wave, kills, then missions done.
		recordsLabels[0].GetComponent<UILabel>().text = recordsData.medal;
		recordsLabels[1].GetComponent<UILabel>().text = recordsData.gold;
		recordsLabels[2].GetComponent<UILabel>().text = recordsData.wave;
		recordsLabels[3].GetComponent<UILabel>().text = recordsData.kills;
		recordsLabels[4].GetComponent<UILabel>().text = recordsData.missionsDone;
	}
	
	/// <summary>
	/// name and desc index pilotKey and pilotDesc separately, both from 0. The click handler passes
	/// the same index for both.
	/// </summary>
	public void ShowPilotDesc(int name, int desc)
	{		
		archivesPilotName.GetComponent<UILanguage>().key = this.archivesPaper.GetComponent<DataArchives>().pilotKey[name];
		archivesPilotName.GetComponent<UILanguage>().RefreshWidget();
		archivesPilotLabel.active = true;
		archivesPilotDesc.GetComponent<UILanguage>().key = this.archivesPaper.GetComponent<DataArchives>().pilotDesc[desc];
		archivesPilotDesc.GetComponent<UILanguage>().RefreshWidget();
	}
	
	public void HidePilotDesc()
	{
		// Hiding writes empty text straight into the UILabel, while showing sets a UILanguage key
		// and calls RefreshWidget.
		archivesPilotName.GetComponent<UILabel>().text = string.Empty;
		archivesPilotLabel.active = false;
		archivesPilotDesc.GetComponent<UILabel>().text = string.Empty;
	}
	
	public void ShowPlaneDesc(int state)
	{	
		// state is 1-based: state 1 reads planeName[0] and planeDesc[0].
		archivesPlaneName.GetComponent<UILanguage>().key = this.archivesPaper.GetComponent<DataArchives>().planeName[state - 1];
		archivesPlaneName.GetComponent<UILanguage>().RefreshWidget();
		archivesPlaneLabel.active = true;
		archivesPlaneDesc.GetComponent<UILanguage>().key = this.archivesPaper.GetComponent<DataArchives>().planeDesc[state - 1];
		archivesPlaneDesc.GetComponent<UILanguage>().RefreshWidget();
	}
	
	public void HidePlaneDesc()
	{
		archivesPlaneName.GetComponent<UILabel>().text = string.Empty;
		archivesPlaneLabel.active = false;
		archivesPlaneDesc.GetComponent<UILabel>().text = string.Empty;
	}
	
	public void ShowEnemyDesc(int state)
	{	
		// Same 1-based lookup as the plane text: state 1 reads enemyName[0] and enemyDesc[0].
		archivesEnemyName.GetComponent<UILanguage>().key = this.archivesPaper.GetComponent<DataArchives>().enemyName[state - 1];
		archivesEnemyName.GetComponent<UILanguage>().RefreshWidget();
		archivesEnemyLabel.active = true;
		archivesEnemyDesc.GetComponent<UILanguage>().key = this.archivesPaper.GetComponent<DataArchives>().enemyDesc[state - 1];
		archivesEnemyDesc.GetComponent<UILanguage>().RefreshWidget();
	}
	
	private void HideEnemyDesc()
	{
		archivesEnemyName.GetComponent<UILabel>().text = string.Empty;
		archivesEnemyLabel.active = false;
		archivesEnemyDesc.GetComponent<UILabel>().text = string.Empty;
	}
}
