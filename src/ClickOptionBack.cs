/*
 * On click, saves the options through the SaveGameController on the object tagged Saved Game, then
 * loads the main menu scene.
 */
using UnityEngine;

public class ClickOptionBack : MonoBehaviour 
{
    private void OnClick()
	{
		SaveGameController savedGameController = GameObject.FindGameObjectWithTag("Saved Game").GetComponent<SaveGameController>();
		savedGameController.SaveGameOptions();

		Application.LoadLevel("InfiniteSkyMainMenu");
	}
}
