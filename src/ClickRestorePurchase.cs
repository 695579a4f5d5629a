/*
 * Starts a billing availability check. If isBillingAvailableAndroid is true when read right
 * afterwards, it asks InAppPurchaseController to restore earlier purchases.
 */
using UnityEngine;

public class ClickRestorePurchase : MonoBehaviour {

	private InAppPurchaseController iapController;
	// Use this for initialization
	void Start () {
		iapController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<InAppPurchaseController>();
	}
	
	void OnClick()
	{	
		iapController.startCheckBillingAvailableRequest();
		if(iapController.isBillingAvailableAndroid)
		{
			iapController.restorePurchase();
		}
	}
}
