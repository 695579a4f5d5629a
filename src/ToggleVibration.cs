/*
 * Keeps the vibration switch in step with SavedOptions.optionVibrate. Update reads the flag every
 * frame and shows either the on or the off image. A click flips the flag and reports the new state
 * to FlurryController, with 1 for on and 0 for off.
 */
using UnityEngine;

public class ToggleVibration : MonoBehaviour 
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
		if(savedGame.GetComponent<SavedOptions>().optionVibrate)
		{
			switchOn.active = true;
			switchOff.active = false;
		}
		
		if(!savedGame.GetComponent<SavedOptions>().optionVibrate)
		{
			switchOn.active = false;
			switchOff.active = true;
		}
	}

    private void OnClick()
	{
		if(savedGame.GetComponent<SavedOptions>().optionVibrate)
		{
			savedGame.GetComponent<SavedOptions>().optionVibrate = false;
			flurryController.VibrationClicked(0);
		}

		else if(!savedGame.GetComponent<SavedOptions>().optionVibrate)
		{
			savedGame.GetComponent<SavedOptions>().optionVibrate = true;
			flurryController.VibrationClicked(1);
		}
	}
}
