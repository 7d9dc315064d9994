/// <summary>
/// The kind of a special weapon skill. The number is the index of the skill button the skill
/// takes, so every value must have a button.
/// </summary>
public enum SpecWeaponType {
	Dropper,
	Launcher
}
