/*
 * When this object receives an OnClick message, loads the InfiniteSkyHangarMenu scene.
 */
using UnityEngine;

public class ClickHangar : MonoBehaviour 
{
    private void OnClick()
	{
		Application.LoadLevel("InfiniteSkyHangarMenu");
	}
}
