/*
 * Handles the hangar's pilot checkboxes. Each checkbox handler acts only on selection and passes
 * its pilot index, 0 to 4, to SelectPilot. SelectPilot asks the HangarController on root to show
 * that pilot with the pilot's own description when unlocked, and with description index 5 when
 * locked.
 */
using UnityEngine;

public class PilotController : MonoBehaviour 
{
	public GameObject root, savedGame;
	public GameObject[] pilotPics;

	private void Awake()
	{
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}

	private void OnSelectUS(bool selected)
	{
		if(selected)
		{
			SelectPilot(0);
		}
	}

	private void OnSelectRus(bool selected)
	{
		if(selected)
		{
			SelectPilot(1);
		}
	}

	private void OnSelectUK(bool selected)
	{
		if(selected)
		{
			SelectPilot(2);
		}
	}

	private void OnSelectFr(bool selected)
	{
		if(selected)
		{
			SelectPilot(3);
		}
	}

	private void OnSelectKr(bool selected)
	{
		if(selected)
		{
			SelectPilot(4);
		}
	}

	/// <summary>
	/// Checking pilot 0's checkbox returns the selection to the first pilot.
	/// </summary>
	public void ResetSelection()
	{
		pilotPics[0].GetComponent<UICheckbox>().isChecked = true;
	}

	/// <summary>
	/// For example, a locked pilot 2 leads to ShowPilotDesc(2, 5), while an unlocked one leads to
	/// ShowPilotDesc(2, 2).
	/// </summary>
	public void SelectPilot(int state)
	{
		if(savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[state])
		{
			root.GetComponent<HangarController>().ShowPilotDesc(state, state);
		}

		else
		{
			root.GetComponent<HangarController>().ShowPilotDesc(state, 5);
		}
	}
}
