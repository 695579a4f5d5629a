/// <summary>
/// The gold amounts of the armory's buy buttons; the values index HangarController.armoryBuyAmount,
/// so the enum and that array keep the same length.
/// </summary>
public enum ArmoryBtn
{
	Pay50 = 0,
	Pay100 = 1,
	Pay250 = 2
}
