/*
 * Stores armory item flags, consumable counts, gold, prices and pilot unlocks.
 */
using UnityEngine;

public class ArmoryStatus : MonoBehaviour
{
	public bool[] itemBought,itemEquipped;
	public int[] consumablesAmount;
	public int consumablesEquipped;
	public int playerGold;

	public int[] itemPrice;
	public bool[] pilotUnlocked;
}
