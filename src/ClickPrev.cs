using UnityEngine;

/// <summary>
/// Steps backward through the same hangar state. planeState goes down from 1 to 5 with wrapping and
/// skips locked pilots, and enemyState wraps from 1 to 7. All 12 pictures in planePics are hidden
/// before the new one is shown and HangarController shows its description.
/// </summary>
public class ClickPrev : MonoBehaviour {
	
	public GameObject root;
	public GameObject savedGame;
	
	public GameObject[] planePics;
	
	void Awake()
	{
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}
	
	void OnClick () {

		if (root.GetComponent<HangarController>().hangarState == (int)Hangar.HangarWindow.Plane)
		{
			ClearPics();
			root.GetComponent<HangarController>().planeState--;
			// For example, from 1 the state wraps to 5, and if pilotUnlocked[4] is false the loop
			// goes on to 4.
			if (root.GetComponent<HangarController>().planeState < 1) root.GetComponent<HangarController>().planeState = 5;
			
			while (savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[root.GetComponent<HangarController>().planeState - 1] == false)
			{
				root.GetComponent<HangarController>().planeState--;
				if (root.GetComponent<HangarController>().planeState < 1) root.GetComponent<HangarController>().planeState = 5;
			}
			
			print("planeState: " + root.GetComponent<HangarController>().planeState);
			planePics[root.GetComponent<HangarController>().planeState-1].active = true;
			
			root.GetComponent<HangarController>().ShowPlaneDesc(root.GetComponent<HangarController>().planeState);
		}
		
		if (root.GetComponent<HangarController>().hangarState == (int)Hangar.HangarWindow.Enemy)
		{
			ClearPics();
			root.GetComponent<HangarController>().enemyState--;
			if (root.GetComponent<HangarController>().enemyState < 1) root.GetComponent<HangarController>().enemyState = 7;
			
			print("enemyState: " + root.GetComponent<HangarController>().enemyState);
			// Enemy states 1–7 use pictures 5–11, after plane pictures 0–4.
			planePics[root.GetComponent<HangarController>().enemyState+4].active = true;
			
			root.GetComponent<HangarController>().ShowEnemyDesc(root.GetComponent<HangarController>().enemyState);
		}
	}
	
	void ClearPics()
	{
		for (int i = 0; i < 12; i++)
		{
			planePics[i].active = false;
		}
	}

}
