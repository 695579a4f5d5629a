/*
 * Keeps the skip-tutorial switch in step with SavedOptions.skipTutorial. Update reads the flag
 * every frame and shows either the on or the off image. A click flips the flag and reports the new
 * state to FlurryController, with 1 meaning skip and 0 meaning show the tutorial.
 */
using UnityEngine;

public class ToggleSkipTutorial : MonoBehaviour 
{
	public GameObject savedGame, switchOn, switchOff;
	private FlurryController flurryController;

	private void Start()
	{
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}

	private void Awake()
	{
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}

    /// <summary>
    /// Because the flag is polled each frame, the switch also follows changes made elsewhere.
    /// </summary>
    private void Update()
	{		
		if(savedGame.GetComponent<SavedOptions>().skipTutorial)
		{
			switchOn.active = true;
			switchOff.active = false;
		}
		
		if(!savedGame.GetComponent<SavedOptions>().skipTutorial)
		{
			switchOn.active = false;
			switchOff.active = true;
		}
	}

    private void OnClick()
	{
		if(savedGame.GetComponent<SavedOptions>().skipTutorial)
		{
			savedGame.GetComponent<SavedOptions>().skipTutorial = false;
			flurryController.SkipTutorialClicked(0);
		}

		else if(!savedGame.GetComponent<SavedOptions>().skipTutorial)
		{
			savedGame.GetComponent<SavedOptions>().skipTutorial = true;
			flurryController.SkipTutorialClicked(1);
		}
	}
}
