/*
 * Advances the state stored on the shared HangarController. In the Plane window, planeState cycles
 * through 1–5 and skips pilots whose pilotUnlocked[planeState-1] is false. In the Enemy window,
 * enemyState cycles through 1–7. planePics holds plane pictures at indices 0–4 and enemy pictures
 * at 5–11. All 12 are hidden before the new picture is shown and its description is requested.
 */
using UnityEngine;

/// <summary>
/// Steps forward through plane previews (the Plane window) or enemy previews (the Enemy window).
/// </summary>
public class ClickNext : MonoBehaviour {
	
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
			root.GetComponent<HangarController>().planeState++;
			// After 5 the state wraps to 1, and the loop then moves past locked pilots. For
			// example, from 5 with entry 0 locked, it goes 6, then 1, then 2.
			if (root.GetComponent<HangarController>().planeState > 5) root.GetComponent<HangarController>().planeState = 1;
			
			while (savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[root.GetComponent<HangarController>().planeState - 1] == false)
			{
				root.GetComponent<HangarController>().planeState++;
				if (root.GetComponent<HangarController>().planeState > 5) root.GetComponent<HangarController>().planeState = 1;
			}
			
			print("planeState: " + root.GetComponent<HangarController>().planeState);
			planePics[root.GetComponent<HangarController>().planeState-1].active = true;
			
			root.GetComponent<HangarController>().ShowPlaneDesc(root.GetComponent<HangarController>().planeState);
		}
		
		if (root.GetComponent<HangarController>().hangarState == (int)Hangar.HangarWindow.Enemy)
		{
			ClearPics();
			root.GetComponent<HangarController>().enemyState++;
			if (root.GetComponent<HangarController>().enemyState > 7) root.GetComponent<HangarController>().enemyState = 1;
						
			print("enemyState: " + root.GetComponent<HangarController>().enemyState);
			// Enemy states 1–7 become picture indices 5–11, placed after the plane pictures.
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
