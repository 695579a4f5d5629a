/*
 * Keeps the invert-control switch in step with SavedOptions.invertControl on the saved-game
 * object. Update reads the flag every frame and shows either the on or the off image, so the
 * switch also follows changes made elsewhere. A click flips the flag and reports the new state to
 * FlurryController, with 1 for on and 0 for off.
 */
using UnityEngine;

public class ToggleInvertControl : MonoBehaviour 
{
	public GameObject savedGame, switchOn, switchOff;
	private FlurryController flurryController;

	private void Start()
	{
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}

	/// <summary>
	/// Awake runs before Start, so the saved-game object is known before the Flurry controller is
	/// looked up.
	/// </summary>
	private void Awake()
	{
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}

    private void Update()
	{		
		if(savedGame.GetComponent<SavedOptions>().invertControl)
		{
			switchOn.active = true;
			switchOff.active = false;
		}
		
		if(!savedGame.GetComponent<SavedOptions>().invertControl)
		{
			switchOn.active = false;
			switchOff.active = true;
		}
	}

    private void OnClick()
	{
		if(savedGame.GetComponent<SavedOptions>().invertControl)
		{
			savedGame.GetComponent<SavedOptions>().invertControl = false;
			flurryController.InvertControl(0);
		}

		else if(!savedGame.GetComponent<SavedOptions>().invertControl)
		{
			savedGame.GetComponent<SavedOptions>().invertControl = true;
			flurryController.InvertControl(1);
		}
	}
}
