/*
 * Handles the armory buy button for whatever ArmoryController.selectedItem holds. Negative codes
 * start an in-app purchase, or in debug builds fire the success event directly. Positive codes are
 * paid for with gold at once: ArmoryStatus is updated, the purchase is logged, the armory is
 * redrawn and the result is saved.
 */
using UnityEngine;

public class ClickArmoryBuy : MonoBehaviour {

	public GameObject root;
	public GameObject savedGame;
	public SaveGameController saveGameData;
	private FlurryController flurryController;
	private EtceteraController etceteraController;
	private InAppPurchaseController iapController;

	// Use this for initialization
	void Start () {
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
		etceteraController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<EtceteraController>();
		iapController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<InAppPurchaseController>();
	}
	
	void Awake()
	{
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
		saveGameData = savedGame.GetComponent<SaveGameController>();
	}
	
	void OnClick() {
		
		if (root.GetComponent<ArmoryController>().selectedItem < 0)
		{
			// Negating -1 or -2 gives productID indices 1 and 2, the same indices ArmoryController
			// uses for in-app names and prices.
			iapController.currentProductID = root.GetComponent<ArmoryController>().selectedItem * -1;
					
			// Development builds simulate the purchase: the product ID is compared with the coins
			// and pilot IDs for either store, and the matching success event is broadcast without
			// contacting the store.
			if(Debug.isDebugBuild)
			{
				if(iapController.productID[iapController.currentProductID] == iapController.productIDCoins10000 || iapController.productID[iapController.currentProductID] == iapController.productIDCoins10000Android)
				{
					Messenger.Broadcast("OnInAppPurchaseCoins1000");
				}
				else if(iapController.productID[iapController.currentProductID] == iapController.productIDUnlockIndonesianPilotIOS || iapController.productID[iapController.currentProductID] == iapController.productIDUnlockIndonesianPilotAndroid)
				{
					Messenger.Broadcast("OnInAppPurchaseIndonesianPilot");
				}
			}
			else
			{
			
				// In release builds the product is requested only if isBillingAvailableAndroid is
				// true when it is read here.
				iapController.startCheckBillingAvailableRequest();
				if(iapController.isBillingAvailableAndroid)
				{
					iapController.purchaseProduct(iapController.productID[iapController.currentProductID]);
				}
			}
		}
		else
		{
			bool isConsumable = false;
			bool isPilot = false;	
			bool isPowerup = false;
			
			// check which type of item is bought
			if (root.GetComponent<ArmoryController>().selectedItem <= 6)
			{
				// A powerup is equipped as soon as it is bought.
				isPowerup = true;
				// bought permanent powerup
				savedGame.GetComponent<ArmoryStatus>().itemBought[root.GetComponent<ArmoryController>().selectedItem - 1] = true;
				savedGame.GetComponent<ArmoryStatus>().itemEquipped[root.GetComponent<ArmoryController>().selectedItem - 1] = true;
			}
			else if (root.GetComponent<ArmoryController>().selectedItem <= 9)
			{
				isConsumable = true;
				// bought consumable, plus amount of the consumable
				if (root.GetComponent<ArmoryController>().selectedItem == 9)
				{
					// only 5 flares
					savedGame.GetComponent<ArmoryStatus>().consumablesAmount[root.GetComponent<ArmoryController>().selectedItem - 7]+=5;
				}
				else 
				{
					// Each purchase adds 2 uses, or 5 for code 9, and equips that consumable by
					// storing code-6. For example, code 7 adds to index 0 and stores 1.
					savedGame.GetComponent<ArmoryStatus>().consumablesAmount[root.GetComponent<ArmoryController>().selectedItem - 7]+=2;
				}
				savedGame.GetComponent<ArmoryStatus>().consumablesEquipped = root.GetComponent<ArmoryController>().selectedItem - 6;	
			}
			else if (root.GetComponent<ArmoryController>().selectedItem <=13)
			{
				isPilot = true;
				// bought pilot
				savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[root.GetComponent<ArmoryController>().selectedItem - 9] = true;
			}

			// Gold is subtracted here without a check of its own; SelectItem shows the buy button
			// only when gold covers itemPrice[code-1].
			string itemName = root.GetComponent<ArmoryController>().armoryPaper.GetComponent<DataArmory>().names[root.GetComponent<ArmoryController>().selectedItem];
			// subtract money from wallet
			savedGame.GetComponent<ArmoryStatus>().playerGold -= savedGame.GetComponent<ArmoryStatus>().itemPrice[root.GetComponent<ArmoryController>().selectedItem - 1];
			
			
			// if consumable
			if (isConsumable)
			{
				flurryController.BuyItem(itemName);
				flurryController.EquipItem(itemName);
			}
			// if pilot
			else if (isPilot)
			{
				flurryController.BuyItem(itemName);
			}
			// if powerup
			else if (isPowerup)
			{
				flurryController.BuyItem(itemName);
				flurryController.EquipItem(itemName);
			}

			// update
			root.GetComponent<ArmoryController>().UpdateArmory();
			
			// save data
			saveGameData.SaveArmoryStatus();
			saveGameData.SavePlayerRecords();
		}
	}
}
