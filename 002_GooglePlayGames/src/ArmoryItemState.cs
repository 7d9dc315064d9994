/// <summary>
/// State indexes of the armory tab indicators, in the order of their state elements.
/// </summary>
public enum ArmoryItemState {
	Normal,
	Purchased,
	Locked,
	Equipped
}
