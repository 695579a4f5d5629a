/*
 * When this object receives an OnClick message, loads the InfiniteSkyMainMenu scene.
 */
using UnityEngine;

public class ClickPilotSelectBack : MonoBehaviour 
{
	private void OnClick()
	{
		Application.LoadLevel("InfiniteSkyMainMenu");
	}
}
