/*
 * When this object receives an OnClick message, loads the InfiniteSkyOptionMenu scene.
 */
using UnityEngine;

public class ClickOptions : MonoBehaviour 
{
    private void OnClick()
	{
		Application.LoadLevel("InfiniteSkyOptionMenu");
	}
}
