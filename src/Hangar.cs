/// <summary>
/// Hangar windows, compared as ints with HangarController.hangarState, where -1 means none yet.
/// </summary>
public static class Hangar
{
	public enum HangarWindow
	{
		Normal = 0,
		Armory = 1,
		Records = 2,
		Archives = 3,
		Missions = 4,
		Gallery = 5,
		Plane = 6,
		Enemy = 7,
		MainMenu = 8,
		Pilot = 9
	}
}
