/*
 * Hides the loadout Go and Back buttons when the Messenger event OnDisableAllArmoryButton fires,
 * and shows them again on OnEnableAllArmoryButton. The listeners are added in OnEnable and removed
 * in OnDisable, so the buttons react only while this component is enabled.
 */
using UnityEngine;

public class LoadoutController : MonoBehaviour 
{
	public GameObject buttonLoadoutGo, buttonLoadoutBack;

	private void OnEnable()
	{
		Messenger.AddListener("OnDisableAllArmoryButton", OnDisableLoadoutButtons);
		Messenger.AddListener("OnEnableAllArmoryButton", OnEnableLoadoutButtons);
	}

	private void OnDisable()
	{
		// Each listener is removed only if its event name is still in Messenger.eventTable.
		if(Messenger.eventTable.ContainsKey("OnDisableAllArmoryButton")) 
		{
			Messenger.RemoveListener("OnDisableAllArmoryButton", OnDisableLoadoutButtons);
		}

		if(Messenger.eventTable.ContainsKey("OnEnableAllArmoryButton")) 
		{
			Messenger.RemoveListener("OnEnableAllArmoryButton", OnEnableLoadoutButtons);
		}
	}

	private void OnEnableLoadoutButtons()
	{
		buttonLoadoutBack.SetActiveRecursively(true);
		buttonLoadoutGo.SetActiveRecursively(true);
	}

	private void OnDisableLoadoutButtons()
	{
		buttonLoadoutBack.SetActiveRecursively(false);
		buttonLoadoutGo.SetActiveRecursively(false);
	}
}
