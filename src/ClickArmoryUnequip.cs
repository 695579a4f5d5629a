/*
 * Unequips the selected armory item when clicked. Codes below 7 clear itemEquipped[code-1]. Any
 * other code resets consumablesEquipped to 0, a value that matches no consumable slot. The change
 * is logged and the armory is redrawn, without saving.
 */
using UnityEngine;

public class ClickArmoryUnequip : MonoBehaviour {

	public GameObject root;
	public GameObject savedGame;
	private FlurryController flurryController;
	
	// Use this for initialization
	void Start () {
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void Awake()
	{
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}
	
	void OnClick() {

		string itemName = root.GetComponent<ArmoryController>().armoryPaper.GetComponent<DataArmory>().names[root.GetComponent<ArmoryController>().selectedItem];
		// unequip item
		if (root.GetComponent<ArmoryController>().selectedItem < 7) savedGame.GetComponent<ArmoryStatus>().itemEquipped[root.GetComponent<ArmoryController>().selectedItem - 1] = false;
		else savedGame.GetComponent<ArmoryStatus>().consumablesEquipped = 0;
		flurryController.UnequipItem(itemName);

		// update
		root.GetComponent<ArmoryController>().UpdateArmory();
	}
}
