/*
 * Drives the pilot select screen. Each checkbox handler first clears the previous pilot and then
 * calls ShowPilot, which shows that pilot's portrait, plane and flag, sets the description key and
 * fills three star rows. For an unlocked pilot, the portrait is drawn in full colour, the choice
 * is stored on the CurrentScore component of the object tagged Score, and the Next button is
 * shown. A locked pilot is drawn as a black silhouette with the locked description, and Next is
 * hidden. The stat and description tables are built in Start, so the handlers need Start to have
 * run.
 */
using UnityEngine;
using System.Collections;

public class PilotSelectController : MonoBehaviour 
{
	public GameObject root, savedGame;
	/// <summary>
	/// These arrays are indexed by pilot, 0 to 4.
	/// </summary>
	public GameObject[] fullPilot, pilotPlane, pilotFlag;
	public GameObject pilotDescLabel;
	/// <summary>
	/// The star arrays are indexed by star position, and each row needs at least as many stars as
	/// the highest stat, which is 4.
	/// </summary>
	public GameObject[] starPower, starArmor, starSpeed;
	public int selectedPilot;
	public string[] pilotDescKey;
	public GameObject buttonPilotNext;

	/// <summary>
	/// Holds one plane's star counts for power, armor and speed.
	/// </summary>
	public struct PlaneStats
	{
		public int planePower, planeArmor, planeSpeed;

		public PlaneStats(int power, int armor, int speed)
		{
			this.planePower = power;
			this.planeArmor = armor;
			this.planeSpeed = speed;
		}
	}

	public PlaneStats[] stats;
	/// <summary>
	/// Flat copies of the stats table, one entry per pilot, which the star coroutines read.
	/// </summary>
	public int[] power, armor, speed;
	public bool pilotSelected;

	private void Awake()
	{
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}

	// Use this for initialization
	private void Start() 
	{
		InitializePlaneStats();
		InitializePilotDesc();
	}

	private void InitializePlaneStats()
	{
		stats = new PlaneStats[5];
		power = new int[5];
		armor = new int[5];
		speed = new int[5];

		// Each entry is (power, armor, speed). Pilot 0 shows 4 power stars and 2 each of armor and
		// speed, and pilot 4 shows 4 in every row.
		stats[0] = new PlaneStats(4,2,2);
		stats[1] = new PlaneStats(2,4,2);
		stats[2] = new PlaneStats(2,2,4);
		stats[3] = new PlaneStats(3,4,3);
		stats[4] = new PlaneStats(4,4,4);

		for(int i=0; i<5; i++)
		{
			power[i] = stats[i].planePower;
			armor[i] = stats[i].planeArmor;
			speed[i] = stats[i].planeSpeed;
		}
	}

	private void InitializePilotDesc()
	{
		// Index 5 holds the description key shown for any locked pilot.
		pilotDescKey = new string[6];
		pilotDescKey[0] = "PilotSelectUS";
		pilotDescKey[1] = "PilotSelectRUS";
		pilotDescKey[2] = "PilotSelectUK";
		pilotDescKey[3] = "PilotSelectFR";
		pilotDescKey[4] = "PilotSelectID";
		pilotDescKey[5] = "PilotSelectLocked";
	}

	/// <summary>
	/// Stops the star animations still running, then hides pilots and planes 0 to 4 and only the
	/// first five stars of each row, so any star beyond the fifth stays visible after a switch.
	/// </summary>
	private void ResetSelection()
	{
		StopAllCoroutines();
		for(int i=0; i<5; i++)
		{
			fullPilot[i].active = false;
			pilotPlane[i].active = false;
			pilotFlag[i].active = false;
			starPower[i].active = false;
			starArmor[i].active = false;
			starSpeed[i].active = false;
		}
	}

	public void OnSelectUS(bool selected)
	{
		if(selected)
		{
			// Clearing first stops the previous pilot's star coroutines before the new ones start.
			ResetSelection();
			ShowPilot(0);
		}
	}

	public void OnSelectRus(bool selected)
	{
		if(selected)
		{
			ResetSelection();
			ShowPilot(1);
		}
	}

	public void OnSelectUK(bool selected)
	{
		if(selected)
		{
			ResetSelection();
			ShowPilot(2);
		}
	}

	public void OnSelectFr(bool selected)
	{
		if(selected)
		{
			ResetSelection();
			ShowPilot(3);
		}
	}

	public void OnSelectId(bool selected)
	{
		if(selected)
		{
			ResetSelection();
			ShowPilot(4);
		}
	}

	private void ShowPilot(int pilot)
	{			
		if(savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[pilot])
		{
			fullPilot[pilot].active = true;
			// A white tint draws the sprite in its own colours. The locked branch uses black to
			// make a silhouette.
			fullPilot[pilot].GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
			pilotPlane[pilot].active = true;
			pilotFlag[pilot].active = true;
			// Sets the label's localization key and refreshes it so the new text appears at once.
			pilotDescLabel.GetComponent<UILanguage>().key = pilotDescKey[pilot];
			pilotDescLabel.GetComponent<UILanguage>().RefreshWidget();
			// The three rows start together, so they fill in parallel.
			StartCoroutine(ShowPower(power[pilot]));
			StartCoroutine(ShowArmor(armor[pilot]));
			StartCoroutine(ShowSpeed(speed[pilot]));

			// Only an unlocked pilot is recorded as the current choice.
			GameObject.FindGameObjectWithTag("Score").GetComponent<CurrentScore>().selectedPilot = pilot;
			buttonPilotNext.SetActiveRecursively(true);
		}

		else
		{
			fullPilot[pilot].active = true;
			fullPilot[pilot].GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 1f);
			pilotPlane[pilot].active = true;
			pilotFlag[pilot].active = true;
			pilotDescLabel.GetComponent<UILanguage>().key = pilotDescKey[5];
			pilotDescLabel.GetComponent<UILanguage>().RefreshWidget();
			buttonPilotNext.SetActiveRecursively(false);
			// A locked pilot still shows its star ratings.
			StartCoroutine(ShowPower(power[pilot]));
			StartCoroutine(ShowArmor(armor[pilot]));
			StartCoroutine(ShowSpeed(speed[pilot]));
		}
	}

	/// <summary>
	/// Turns on one star every 0.1 s. For an input of 4, stars 0 to 3 appear at 0, 0.1, 0.2 and 0.3
	/// s. An input of 0 shows nothing.
	/// </summary>
	private IEnumerator ShowPower(int input)
	{
		int i=0;				

		while(i<input)
		{
			starPower[i].active = true;
			yield return new WaitForSeconds(0.1f);
			i++;
		}
	}

	private IEnumerator ShowArmor(int input)
	{
		int i=0;

		while(i<input)
		{
			starArmor[i].active = true;
			yield return new WaitForSeconds(0.1f);
			i++;
		}
	}

	private IEnumerator ShowSpeed(int input)
	{
		int i=0;

		while(i<input)
		{
			starSpeed[i].active = true;
			yield return new WaitForSeconds(0.1f);
			i++;
		}
	}
}
