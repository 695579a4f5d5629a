/*
 * Fills three pause-menu mission rows from saved mission data each time it is enabled. Each
 * currentMissions slot is an index into the missions list, or -1 for an empty slot. A filled slot
 * gets localized title and description keys, bracketed progress, a medal sprite sized for its
 * reward and the mission icon; an empty slot is blanked and its medal and icon are hidden.
 */
using UnityEngine;
using System.Collections;

public class PauseMissionsList : MonoBehaviour {
	
	public GameObject mission1Title;
	public GameObject mission1Desc;
	public GameObject mission1Progress;
	public GameObject mission1Medal;
	public GameObject mission1Icon;
	public GameObject mission2Title;
	public GameObject mission2Desc;
	public GameObject mission2Progress;
	public GameObject mission2Medal;
	public GameObject mission2Icon;
	public GameObject mission3Title;
	public GameObject mission3Desc;
	public GameObject mission3Progress;
	public GameObject mission3Medal;
	public GameObject mission3Icon;
	
	private SavedMissions missionsData;
	private ArrayList missionsList;
	private int[] currentMissions;
	
	void OnEnable() {
		// Data is fetched on first enable, or again when the cached list is empty; the ||
		// short-circuits, so missionsList is only read once missionsData is set.
		if(!missionsData || missionsList.Count == 0){
			missionsData = transform.root.GetComponent<GUIInterface>().levelData.missionsData;
			missionsList = missionsData.missions;
		}
			
		// Medals and icons are reactivated first so a slot hidden on an earlier enable shows again
		// once it has a mission.
		mission1Medal.active = true;
		mission2Medal.active = true;
		mission3Medal.active = true;
			
		mission1Icon.active = true;
		mission2Icon.active = true;
		mission3Icon.active = true;
			
		// Slots 0 to 2 are read, so the array needs at least three entries.
		currentMissions = missionsData.currentMissions;
		if(currentMissions[0] != -1){
			// e.g. currentMissions[0] = 4 shows the fifth mission; title and description go
			// through UILanguage keys, progress as plain bracketed text.
			mission1Title.GetComponent<UILanguage>().key = ((Mission)missionsList[currentMissions[0]]).key;
			mission1Title.GetComponent<UILanguage>().RefreshWidget();
			mission1Desc.GetComponent<UILanguage>().key = ((Mission)missionsList[currentMissions[0]]).GetDescription();
			mission1Desc.GetComponent<UILanguage>().RefreshWidget();
			mission1Progress.GetComponent<UILabel>().text = "[" + ((Mission)missionsList[currentMissions[0]]).GetProgress() + "]";
			ChooseMedal(mission1Medal, (Mission)missionsList[currentMissions[0]]);
			DisplayIcon(mission1Icon, (Mission)missionsList[currentMissions[0]]);
		}else{
			// Empty slots write UILabel text directly; any UILanguage key set on an earlier enable
			// stays as it was.
			mission1Title.GetComponent<UILabel>().text = string.Empty;
			mission1Desc.GetComponent<UILabel>().text = string.Empty;
			mission1Progress.GetComponent<UILabel>().text = string.Empty;
			mission1Medal.active = false;
			mission1Icon.active = false;
		}
		
		if(currentMissions[1] != -1){
			mission2Title.GetComponent<UILanguage>().key = ((Mission)missionsList[currentMissions[1]]).key;
			mission2Title.GetComponent<UILanguage>().RefreshWidget();
			mission2Desc.GetComponent<UILanguage>().key = ((Mission)missionsList[currentMissions[1]]).GetDescription();
			mission2Desc.GetComponent<UILanguage>().RefreshWidget();
			mission2Progress.GetComponent<UILabel>().text = "[" + ((Mission)missionsList[currentMissions[1]]).GetProgress() + "]";
			ChooseMedal(mission2Medal, (Mission)missionsList[currentMissions[1]]);
			DisplayIcon(mission2Icon, (Mission)missionsList[currentMissions[1]]);
		}else{
			mission2Title.GetComponent<UILabel>().text = string.Empty;
			mission2Desc.GetComponent<UILabel>().text = string.Empty;
			mission2Progress.GetComponent<UILabel>().text = string.Empty;
			mission2Medal.active = false;
			mission2Icon.active = false;
		}
		
		if(currentMissions[2] != -1){
			mission3Title.GetComponent<UILanguage>().key = ((Mission)missionsList[currentMissions[2]]).key;
			mission3Title.GetComponent<UILanguage>().RefreshWidget();
			mission3Desc.GetComponent<UILanguage>().key = ((Mission)missionsList[currentMissions[2]]).GetDescription();
			mission3Desc.GetComponent<UILanguage>().RefreshWidget();
			mission3Progress.GetComponent<UILabel>().text = "[" + ((Mission)missionsList[currentMissions[2]]).GetProgress() + "]";
			ChooseMedal(mission3Medal, (Mission)missionsList[currentMissions[2]]);
			DisplayIcon(mission3Icon, (Mission)missionsList[currentMissions[2]]);
		}else{
			mission3Title.GetComponent<UILabel>().text = string.Empty;
			mission3Desc.GetComponent<UILabel>().text = string.Empty;
			mission3Progress.GetComponent<UILabel>().text = string.Empty;
			mission3Medal.active = false;
			mission3Icon.active = false;
		}
	}
	
	/// <summary>
	/// medalReward 1, 2 or 3 picks medal1 to medal3 at scale 7x12, 13x12 or 13x15; any other value
	/// leaves the sprite as it was.
	/// </summary>
	void ChooseMedal(GameObject medalSprite, Mission theMission){
		switch(theMission.medalReward){
			case 1:
				medalSprite.GetComponent<UISprite>().spriteName = "medal1";
				medalSprite.transform.localScale = new Vector3(7, 12, 1);
				break;
			case 2:
				medalSprite.GetComponent<UISprite>().spriteName = "medal2";
				medalSprite.transform.localScale = new Vector3(13, 12, 1);
				break;
			case 3:
				medalSprite.GetComponent<UISprite>().spriteName = "medal3";
				medalSprite.transform.localScale = new Vector3(13, 15, 1);
				break;
		}
	}
	
	/// <summary>
	/// The mission's iconFilename is used as the sprite name, at a fixed 50x50 scale.
	/// </summary>
	void DisplayIcon(GameObject iconSprite, Mission theMission){
		UISprite theSprite = iconSprite.GetComponent<UISprite>();
		theSprite.spriteName = theMission.iconFilename;
		theSprite.transform.localScale = new Vector3(50, 50, 1);
	}
}
