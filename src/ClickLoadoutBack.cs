/*
 * When this object receives an OnClick message, loads the InfiniteSkyPilotSelect scene.
 */
using UnityEngine;

public class ClickLoadoutBack : MonoBehaviour 
{
	private void OnClick()
	{
		Application.LoadLevel("InfiniteSkyPilotSelect");
	}
}
