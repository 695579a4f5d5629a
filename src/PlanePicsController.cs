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

		// Hangar state 6 shows picture 0 and state 7 shows picture 5. Any other state leaves all
		// pictures hidden.
		if(root.GetComponent<HangarController>().hangarState == 6)
		{
			planePics[0].active = true;
		}

		if(root.GetComponent<HangarController>().hangarState == 7)
		{
			planePics[5].active = true;
		}
	}
}
