/*
 * When this object receives an OnClick message, loads the SelectMode scene.
 */
using UnityEngine;

public class BtnLoadoutNext : MonoBehaviour 
{
    private void OnClick()
	{
		Application.LoadLevel("SelectMode");
	}
}
