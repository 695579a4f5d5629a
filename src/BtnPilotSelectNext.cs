/*
 * When this object receives an OnClick message, loads the infiniteSkyLoadout scene.
 */
using UnityEngine;

public class BtnPilotSelectNext : MonoBehaviour 
{
    private void OnClick()
	{
		Application.LoadLevel("infiniteSkyLoadout");
	}
}
