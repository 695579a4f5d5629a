/*
 * Builds the armory tables. Each of the 13 armory items has an English display name, a
 * localization key for its name and a key for its description. Index 0 of every table is an empty
 * placeholder. A separate three-slot set of tables lists in-app purchases with their name keys,
 * description keys and price text. Everything is filled in Awake, so other components can read the
 * tables from their own Start.
 */
using UnityEngine;

public class DataArmory : MonoBehaviour 
{
	public GameObject root;
	/// <summary>
	/// The names, nameKey and descKey arrays run in parallel over item indices 1 to 13, and the
	/// in-app arrays run in parallel over indices 1 to 2.
	/// </summary>
	public string[] names, nameKey, descKey, inAppNameKey, inAppDescKey, inAppPrice;

	private void Awake()
	{
		names = new string[14];
		nameKey = new string[14];
		descKey = new string[14];

		// Index 0 belongs to default armory unlock state. Do not use.
		names[0] = string.Empty;
		names[1] = "Regenerating Steel";
		names[2] = "Precision Sight";
		names[3] = "In-Flight Extractor";
		names[4] = "Additional Machine Gun";
		names[5] = "Rapid Fire Gun";
		names[6] = "EZ-4 Laser Emitter";
		names[7] = "M.O.A.B. x2";
		names[8] = "Emergency Field Repair x2";
		names[9] = "Countermeasure Flare x5";
		// Items 10 to 13 take name and description keys built from the RUS, UK, FR and ID codes
		// instead of from their item names.
		names[10] = "The Red Storm";
		names[11] = "Pride of London";
		names[12] = "La Fierte de Ciel";
		names[13] = "The Legendary Hero";

		nameKey[0] = string.Empty;
		nameKey[1] = "ArmoryRegenSteel";
		nameKey[2] = "ArmoryPrecision";
		nameKey[3] = "ArmoryMagnet";
		nameKey[4] = "ArmoryAddGun";
		nameKey[5] = "ArmoryRapidFire";
		nameKey[6] = "ArmoryLaser";
		nameKey[7] = "ArmoryMOAB";
		nameKey[8] = "ArmoryRepair";
		nameKey[9] = "ArmoryFlare";
		nameKey[10] = "ArmoryRUS";
		nameKey[11] = "ArmoryUK";
		nameKey[12] = "ArmoryFR";
		nameKey[13] = "ArmoryID";

		descKey[0] = string.Empty;
		descKey[1] = "ArmoryDescRegenSteel";
		descKey[2] = "ArmoryDescPrecision";
		descKey[3] = "ArmoryDescMagnet";
		descKey[4] = "ArmoryDescAddGun";
		descKey[5] = "ArmoryDescRapidFire";
		descKey[6] = "ArmoryDescLaser";
		descKey[7] = "ArmoryDescMOAB";
		descKey[8] = "ArmoryDescRepair";
		descKey[9] = "ArmoryDescFlare";
		descKey[10] = "ArmoryDescRUS";
		descKey[11] = "ArmoryDescUK";
		descKey[12] = "ArmoryDescFR";
		descKey[13] = "ArmoryDescID";

		// The in-app tables also leave index 0 empty, so purchase entries start at 1.
		inAppNameKey = new string[3];
		inAppDescKey = new string[3];
		inAppPrice = new string[3];

		inAppNameKey[0] = string.Empty;
		inAppDescKey[0] = string.Empty;
		inAppPrice[0] = string.Empty;

		inAppNameKey[1] = "Armory10000Coins";
		inAppDescKey[1] = "ArmoryDesc10000Coins";
		// The price is fixed display text and does not come from a store query.
		inAppPrice[1] = "$0.99";

		// The second purchase reuses the same name and description keys as armory item 13.
		inAppNameKey[2] = "ArmoryID";
		inAppDescKey[2] = "ArmoryDescID";
		inAppPrice[2] = "$0.99";
	}
}
