using UnityEngine;

/// <summary>
/// Shows at most one plane picture from the 12 pictures, chosen by the hangar state.
/// </summary>
public class PlanePicsController : MonoBehaviour 
{
	public GameObject root;
	public GameObject[] planePics;

	// Use this for initialization
	private void Start() 
	{
		ClearPics();
	}

	public void ClearPics()
	{
		// Assumes planePics holds at least 12 entries.
		for (int i=0; i<12; i++)
		{
			planePics[i].active = false;
		}

		// The plane window shows picture 0 and the enemy window picture 5. Any other window leaves
		// all pictures hidden.
		if(root.GetComponent<HangarController>().hangarState == (int)Hangar.HangarWindow.Plane)
		{
			planePics[0].active = true;
		}

		if(root.GetComponent<HangarController>().hangarState == (int)Hangar.HangarWindow.Enemy)
		{
			planePics[5].active = true;
		}
	}
}
