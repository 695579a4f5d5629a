/*
 * When this object receives an OnClick message, loads the InfiniteSkyPilotSelect scene.
 */
using UnityEngine;

public class ClickStart : MonoBehaviour 
{
    private void OnClick()
	{
		Application.LoadLevel("InfiniteSkyPilotSelect");
	}
}
