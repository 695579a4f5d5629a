/*
 * When this object receives an OnClick message, loads the InfiniteSkyCreditRoll scene.
 */
using UnityEngine;

public class ClickCredits : MonoBehaviour 
{
    private void OnClick()
	{
		Application.LoadLevel("InfiniteSkyCreditRoll");
	}
}
