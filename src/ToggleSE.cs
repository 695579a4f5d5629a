/*
 * Keeps the sound-effects switch in step with SavedOptions.optionSound, which Update reads every
 * frame to show the on or off image. A click flips the flag and sets the SoundFX audio category's
 * volume to 1 or 0 at once. It then reports the new state to FlurryController, with 1 for on and 0
 * for off.
 */
using UnityEngine;

public class ToggleSE : MonoBehaviour 
{
	public GameObject savedGame;
	public GameObject switchOn, switchOff;
	private FlurryController flurryController;

	private void Start()
	{
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}

	private void Awake()
	{
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}

	private void Update()
	{		
		if(savedGame.GetComponent<SavedOptions>().optionSound)
		{
			switchOn.active = true;
			switchOff.active = false;
		}
		
		if(!savedGame.GetComponent<SavedOptions>().optionSound)
		{
			switchOn.active = false;
			switchOff.active = true;
		}
	}

    private void OnClick()
	{
		if(savedGame.GetComponent<SavedOptions>().optionSound)
		{
			savedGame.GetComponent<SavedOptions>().optionSound = false;
			// Only the SoundFX category is silenced, and the Music category is left unchanged.
			AudioController.SetCategoryVolume("SoundFX", 0f);
			flurryController.SoundOnOffClicked(0);
		}

		else if(!savedGame.GetComponent<SavedOptions>().optionSound)
		{
			savedGame.GetComponent<SavedOptions>().optionSound = true;
			AudioController.SetCategoryVolume("SoundFX", 1f);
			flurryController.SoundOnOffClicked(1);
		}
	}
}
