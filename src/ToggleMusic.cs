/*
 * Keeps the music switch in step with SavedOptions.optionMusic, which Update reads every frame to
 * show the on or off image. A click flips the flag and sets the Music audio category's volume to 1
 * or 0 straight away. It then reports the new state to FlurryController, with 1 for on and 0 for
 * off.
 */
using UnityEngine;

public class ToggleMusic : MonoBehaviour 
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

	private void Update()
	{		
		if(savedGame.GetComponent<SavedOptions>().optionMusic)
		{
			switchOn.active = true;
			switchOff.active = false;
		}
		
		if(!savedGame.GetComponent<SavedOptions>().optionMusic)
		{
			switchOn.active = false;
			switchOff.active = true;
		}
	}

    private void OnClick()
	{
		if(savedGame.GetComponent<SavedOptions>().optionMusic)
		{
			savedGame.GetComponent<SavedOptions>().optionMusic = false;
			// Muting applies at once through the category volume, and the flag keeps the user's
			// choice.
			AudioController.SetCategoryVolume("Music", 0f);
			flurryController.MusicOnOff(0);
		}

		else if(!savedGame.GetComponent<SavedOptions>().optionMusic)
		{
			savedGame.GetComponent<SavedOptions>().optionMusic = true;
			AudioController.SetCategoryVolume("Music", 1f);
			flurryController.MusicOnOff(1);
		}
	}
}
