/*
 * Equips the selected armory item when clicked. Codes below 7 set itemEquipped[code-1]. Any other
 * code stores code-6 as the single equipped consumable, replacing any earlier one. The change is
 * logged and then shown by UpdateArmory; nothing is saved here.
 */
using UnityEngine;

public class ClickArmoryEquip : MonoBehaviour {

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
		// equip item
		if (root.GetComponent<ArmoryController>().selectedItem < 7) savedGame.GetComponent<ArmoryStatus>().itemEquipped[root.GetComponent<ArmoryController>().selectedItem - 1] = true;
		else savedGame.GetComponent<ArmoryStatus>().consumablesEquipped = root.GetComponent<ArmoryController>().selectedItem - 6;
		flurryController.EquipItem(itemName);
		
		// update
		root.GetComponent<ArmoryController>().UpdateArmory();
		}
}
