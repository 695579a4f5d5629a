// Stand-in for the in-app billing service wrapper. It answers unpaid: billing is not available
// unless a test's own call sets isBillingAvailableAndroid, a purchase is never granted and a
// restore restores nothing. It never sends the grant events.
using UnityEngine;

public class InAppPurchaseController : MonoBehaviour
{
	public string productIDCoins10000 = "coins10000";
	public string productIDCoins10000Android = "coins10000.android";
	public string productIDUnlockIndonesianPilotIOS = "unlockindonesianpilot";
	public string productIDUnlockIndonesianPilotAndroid = "unlockindonesianpilot.android";
	/// <summary>Indexed by the negated armory selection: 1 the coins, 2 the Indonesian pilot.</summary>
	public string[] productID = { "", "coins10000", "unlockindonesianpilot" };
	public int currentProductID;
	public bool isBillingAvailableAndroid;

	public void startCheckBillingAvailableRequest() { Debug.Log("Billing: availability asked, answer " + isBillingAvailableAndroid); }
	public void purchaseProduct(string productId) { Debug.Log("Billing: purchase of " + productId + " asked; not granted"); }
	public void restorePurchase() { Debug.Log("Billing: restore asked; nothing restored"); }
}
