/*
 * Drives the armory shop screen. Item toggles call SelectItem with a code, and SelectItem
 * refreshes the description, price and gold labels and decides which of the buy, equip, unequip
 * and restore buttons and the not-enough-gold label are visible. Codes 1–13 are armory items read
 * from ArmoryStatus on the saved-game object: 1–6 powerups, 7–9 consumables and 10–13 pilots.
 * Negative codes are in-app purchases: -1 is the coins pack and -2 is the purchasable pilot. The
 * click scripts and the Messenger purchase events change ArmoryStatus and then call UpdateArmory,
 * which redraws the stamps and reselects the current item.
 */
using UnityEngine;

public class ArmoryController : MonoBehaviour {
	
	public GameObject root;
	public GameObject armoryPaper;
	public GameObject armoryPaperName;
	public GameObject armoryPaperDesc;
	public GameObject[] boughtStamp;
	public GameObject[] equippedStamp;
	public GameObject buttonBuy;
	public GameObject buttonEquip;
	public GameObject buttonUnequip;
	public GameObject buttonRestore;
	public GameObject labelPrice;
	public GameObject labelGold;
	public GameObject labelAmount;
	public GameObject labelEnoughGold;
	public GameObject descName;
	public GameObject descDesc;
	
	/// <summary>
	/// Code of the item on display, which ClickArmoryBuy, ClickArmoryEquip and ClickArmoryUnequip
	/// read to know what to act on. A value of 0 matches no branch of SelectItem, so after Start no
	/// action button shows until a toggle fires.
	/// </summary>
	public int selectedItem;
	private GameObject savedGame;
	private FlurryController flurryController;
	private InAppPurchaseController iapController;
	private SaveGameController saveGameData;
	
	
	void OnEnable()
	{
		// Listeners are added on every enable and removed on disable, so a disabled armory ignores
		// purchase results and button toggles.
		Messenger.AddListener("OnInAppPurchaseIndonesianPilot", OnInAppPurchaseIndonesianPilot);
		Messenger.AddListener("OnInAppPurchaseCoins1000", OnInAppPurchaseCoins1000);
		Messenger.AddListener("OnDisableAllArmoryButton", OnDisableAllArmoryButton);
		Messenger.AddListener("OnEnableAllArmoryButton", OnEnableAllArmoryButton);
	}
	
	void OnDisable()
	{
		// Each listener is removed only while its event name is still a key in the Messenger event
		// table.
		if (Messenger.eventTable.ContainsKey("OnInAppPurchaseIndonesianPilot")) {
			Messenger.RemoveListener("OnInAppPurchaseIndonesianPilot", OnInAppPurchaseIndonesianPilot);
		}
		if (Messenger.eventTable.ContainsKey("OnInAppPurchaseCoins1000")) {
			Messenger.RemoveListener("OnInAppPurchaseCoins1000", OnInAppPurchaseCoins1000);
		}
		if (Messenger.eventTable.ContainsKey("OnDisableAllArmoryButton")) {
			Messenger.RemoveListener("OnDisableAllArmoryButton", OnDisableAllArmoryButton);
		}
		if (Messenger.eventTable.ContainsKey("OnEnableAllArmoryButton")) {
			Messenger.RemoveListener("OnEnableAllArmoryButton", OnEnableAllArmoryButton);
		}
	}
	
	// Use this for initialization
	void Start () {
		
		// The saved game and the plugin controllers are found by scene tag, so objects with those
		// tags must exist when Start runs.
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
		iapController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<InAppPurchaseController>();
		saveGameData = savedGame.GetComponent<SaveGameController>();
		
		// Starting at 0 draws only the stamps and leaves every action button hidden.
		selectedItem = 0;
		UpdateArmory();
	}
	
	/// <summary>
	/// Each toggle handler acts only when its toggle becomes selected, so the deselect callback
	/// from the previously chosen toggle is ignored.
	/// </summary>
	void OnCoins(bool selected)
	{
		if (selected)
		{
			SelectItem(-1);
		}
	}
	
	void OnRegen(bool selected)
	{
		if (selected)
		{
			SelectItem(1);
		}
	}
	
	void OnCrosshair(bool selected)
	{
		if (selected)
		{
			SelectItem(2);
		}
	}

	void OnMagnet(bool selected)
	{
		if (selected)
		{
			SelectItem(3);
		}
	}	

	void OnExtraGun(bool selected)
	{
		if (selected)
		{
			SelectItem(4);
		}
	}	
	
	void OnRapidFire(bool selected)
	{
		if (selected)
		{
			SelectItem(5);
		}
	}	
		
	void OnLaser(bool selected)
	{
		if (selected)
		{
			SelectItem(6);
		}
	}
		
		
	void OnBomb(bool selected)
	{
		if (selected)
		{
			SelectItem(7);
		}
	}	

	void OnRepair(bool selected)
	{
		if (selected)
		{
			SelectItem(8);
		}
	}	
	
	void OnFlare(bool selected)
	{
		if (selected)
		{
			SelectItem(9);
		}
	}	
		
	void OnRussia(bool selected)
	{
		if (selected)
		{
			SelectItem(10);
		}
	}
		
	
	void OnUK(bool selected)
	{
		if (selected)
		{
			SelectItem(11);
		}
	}	


	void OnFrance(bool selected)
	{
		if (selected)
		{
			SelectItem(12);
		}
	}	
		
	void OnEndonesa(bool selected)
	{
		if (selected)
		{
			SelectItem(-2);
		}
	}	
	
	/// <summary>
	/// Stamps are drawn first, then the stored code is reselected, so labels and buttons match
	/// ArmoryStatus after any change.
	/// </summary>
	public void UpdateArmory()
	{
		ShowStamps();
		SelectItem(selectedItem);
	}
	
	void ShowInAppPurchaseStats()
	{
		// Negating the code turns -1 and -2 into indices 1 and 2 of DataArmory's in-app arrays.
		// In-app items have no stock, so the amount shows "-".
		labelPrice.GetComponent<UILabel>().text = armoryPaper.GetComponent<DataArmory>().inAppPrice[selectedItem * -1];
		labelGold.GetComponent<UILabel>().text = savedGame.GetComponent<ArmoryStatus>().playerGold.ToString();
		labelAmount.GetComponent<UILabel>().text = "-";
	}
	
	public void ShowInAppPurchaseDesc()
	{
		// This uses the same negated index as ShowInAppPurchaseStats. RefreshWidget is called
		// directly on the UILanguage here, while ShowArmoryDesc broadcasts it to the label and its
		// children.
		armoryPaperName.GetComponent<UILanguage>().key = armoryPaper.GetComponent<DataArmory>().inAppNameKey[selectedItem * -1];
		armoryPaperName.GetComponent<UILanguage>().RefreshWidget();
		armoryPaperDesc.GetComponent<UILanguage>().key = armoryPaper.GetComponent<DataArmory>().inAppDescKey[selectedItem * -1];
		armoryPaperDesc.GetComponent<UILanguage>().RefreshWidget();

	}
	
	public void ShowArmoryDesc()
	{
		// nameKey and descKey are indexed by the raw code 1–13, while the ArmoryStatus arrays use
		// the code minus one.
		armoryPaperName.GetComponent<UILanguage>().key = armoryPaper.GetComponent<DataArmory>().nameKey[selectedItem];
		armoryPaperName.BroadcastMessage("RefreshWidget");
		
		armoryPaperDesc.GetComponent<UILanguage>().key = armoryPaper.GetComponent<DataArmory>().descKey[selectedItem];
		armoryPaperDesc.BroadcastMessage("RefreshWidget");
	}
	

	
	public void ShowStats()
	{		
		// Price and gold are filled only for positive codes; ShowInAppPurchaseStats fills them for
		// negative codes.
		if (selectedItem > 0) 
		{
			labelPrice.GetComponent<UILabel>().text = savedGame.GetComponent<ArmoryStatus>().itemPrice[selectedItem - 1].ToString();
			labelGold.GetComponent<UILabel>().text = savedGame.GetComponent<ArmoryStatus>().playerGold.ToString();
		}
		
		// Only codes 7–9 have a stock count, stored at consumablesAmount[code-7]; for example,
		// code 8 reads index 1.
		if (selectedItem > 6 && selectedItem < 10) labelAmount.GetComponent<UILabel>().text = savedGame.GetComponent<ArmoryStatus>().consumablesAmount[selectedItem - 7].ToString();
		else labelAmount.GetComponent<UILabel>().text = "-";
	}
	
	/// <summary>
	/// Stamp index i stands for item code i+1. Stamps 0–5 show equipped or bought from
	/// itemEquipped[i] and itemBought[i]. Stamps 6–8 show equipped when consumablesEquipped equals
	/// i-5, the same 1–3 value that equipping code i+1 stores as code-6. Stamps 9–12 show bought
	/// from pilotUnlocked[i-8], which covers entries 1–4, so entry 0 never gets a stamp.
	/// </summary>
	void ShowStamps()
	{
		for (int i=0; i<boughtStamp.Length; i++)
		{
			// Every stamp is cleared first so that marks left from a previous state disappear.
			boughtStamp[i].active = false;
			if (i < equippedStamp.Length) equippedStamp[i].active = false;
			
			// powerups
			if (i < 6)
			{
				if (savedGame.GetComponent<ArmoryStatus>().itemBought[i])
				{
					if (savedGame.GetComponent<ArmoryStatus>().itemEquipped[i])	equippedStamp[i].active = true;
					else boughtStamp[i].active = true;
				}
			}
			// consumables
			else if (i < 9)
			{
				if (savedGame.GetComponent<ArmoryStatus>().consumablesEquipped == i-5) equippedStamp[i].active = true;
			}
			// pilot
			else if (i < 13)
			{
				if (savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[i - 8]) boughtStamp[i].active = true;
			}
		}
	}
	
	/// <summary>
	/// Every action button and the gold warning are hidden first, then only those the chosen code's
	/// state allows are shown again, so calling this again is how buttons get refreshed.
	/// </summary>
	void SelectItem(int num)
	{
		Debug.Log("Select Item" + num);
		selectedItem = num;
		
		buttonBuy.SetActiveRecursively(false);
		buttonEquip.SetActiveRecursively(false);
		buttonUnequip.SetActiveRecursively(false);
		buttonRestore.SetActiveRecursively(false);
		labelEnoughGold.SetActiveRecursively(false);
		
		// inAppPurchase
		if (num < 0)
		{
			ShowInAppPurchaseDesc();
			ShowInAppPurchaseStats();
			
			if(num==-1)
			{
				buttonBuy.SetActiveRecursively(true);
			}
			else if(num==-2)
			{
				// The -2 pilot is pilotUnlocked[4]. While it is locked, both buy and restore are
				// offered; once it is unlocked, neither is.
				if(!savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[4])
				{
					buttonBuy.SetActiveRecursively(true);
					buttonRestore.SetActiveRecursively(true);
				}
				else
				{
					buttonBuy.SetActiveRecursively(false);
				}
			}
		}
		// normal armory
		else if (num > 0)
		{
			ShowArmoryDesc();
			ShowStats();
			
			// powerups
			if (num <= 6)
			{
				// not bought
				if (savedGame.GetComponent<ArmoryStatus>().itemBought[num - 1] == false)
				{
					// Buy appears only when gold covers itemPrice[code-1]. Otherwise the
					// not-enough-gold label shows; for example, 300 gold against a price of 500
					// shows the label.
					if (savedGame.GetComponent<ArmoryStatus>().playerGold >= savedGame.GetComponent<ArmoryStatus>().itemPrice[num - 1])
					{
						buttonBuy.SetActiveRecursively(true);	
					}
					else
					{
						labelEnoughGold.SetActiveRecursively(true);
					}
				}
				// bought, not equipped
				else if (savedGame.GetComponent<ArmoryStatus>().itemEquipped[num - 1] == false)
				{
					buttonEquip.SetActiveRecursively(true);
				}
				// bought and equipped
				else 
				{
					buttonUnequip.SetActiveRecursively(true);
				}
			}		
			// consumables
			else if (num <= 9) 
			{
				// allow buying
				if (savedGame.GetComponent<ArmoryStatus>().playerGold >= savedGame.GetComponent<ArmoryStatus>().itemPrice[num - 1])
				{
					// Consumables can be bought again and again, so the buy check ignores stock.
					// Equip or unequip is offered separately, only while consumablesAmount[code-7]
					// is above zero.
					buttonBuy.SetActiveRecursively(true);	
				}
				else
				{
					labelEnoughGold.SetActiveRecursively(true);
				}

				// allow equipping if amount > 0
				if (savedGame.GetComponent<ArmoryStatus>().consumablesAmount[num - 7] > 0)
				{
					// consumablesEquipped holds code-6 (1–3) for the equipped consumable, so a
					// match shows unequip instead of equip.
					if (savedGame.GetComponent<ArmoryStatus>().consumablesEquipped != num - 6)
					{
						buttonEquip.SetActiveRecursively(true);
					}
					else
					{
						buttonUnequip.SetActiveRecursively(true);
					}

				}
			}
			// pilot
			else if (num <= 13) 
			{
				
				// allow buying
				if (savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[num - 9] == false)
				{
					// Pilots 10–13 map to pilotUnlocked[code-9], which is entries 1–4. Once a
					// pilot is unlocked, no button is shown for it.
					if (savedGame.GetComponent<ArmoryStatus>().playerGold >= savedGame.GetComponent<ArmoryStatus>().itemPrice[num - 1])
					{
						buttonBuy.SetActiveRecursively(true);	
					}
					else
					{
						labelEnoughGold.SetActiveRecursively(true);
					}
				}
			}
		}
	}
	

	
	/// <summary>
	/// Marks pilotUnlocked[4], reselects code -2 so the pilot's page redraws, saves the armory
	/// status and logs the buy through the FlurryController.
	/// </summary>
	void OnInAppPurchaseIndonesianPilot()
	{
		selectedItem = -2;
		savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[4] = true;		
		UpdateArmory();
		saveGameData.SaveArmoryStatus();
		flurryController.BuyItem("Indonesian Pilot");
	}
	
	void OnInAppPurchaseCoins1000()
	{
		selectedItem = -1;
		// Adds 10000 gold, redraws on code -1, and saves both the armory status and the player
		// records.
		savedGame.GetComponent<ArmoryStatus>().playerGold += 10000;
		UpdateArmory();
		saveGameData.SaveArmoryStatus();
		saveGameData.SavePlayerRecords();
		flurryController.BuyItem("10.000 Coins");
	}
	
	/// <summary>
	/// Hides the action buttons without touching selectedItem; the gold warning label keeps its
	/// current state.
	/// </summary>
	void OnDisableAllArmoryButton()
	{
		buttonBuy.SetActiveRecursively(false);
		buttonEquip.SetActiveRecursively(false);
		buttonUnequip.SetActiveRecursively(false);
		buttonRestore.SetActiveRecursively(false);
	}
	
	void OnEnableAllArmoryButton()
	{
		// SelectItem at the end hides all of these again and reshows only what fits the current
		// selection, so the net effect is a refresh.
		buttonBuy.SetActiveRecursively(true);
		buttonEquip.SetActiveRecursively(true);
		buttonUnequip.SetActiveRecursively(true);
		SelectItem(selectedItem);
	}
	
}
