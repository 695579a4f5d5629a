/*
 * When this object receives an OnClick message, loads the InfiniteSkyMainMenu scene.
 */
using UnityEngine;

public class BtnChooseLanguage : MonoBehaviour
{
	private void OnClick()
	{
		Application.LoadLevel("InfiniteSkyMainMenu");
	}
}
