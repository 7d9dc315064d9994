/// <summary>
/// The kind of battle a mission is. Read as a number from the campaign data; the number is the
/// index of the mission's scenario in ScenarioLoader and the state of its map icon, so the order
/// must match both.
/// </summary>
public enum MissionType {
	Survival,
	BaseAssault,
	CaravanAssault,
	OilRush
}
