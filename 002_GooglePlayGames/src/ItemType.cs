/// <summary>
/// Equipment slot. The equipped item is saved under the value's name, and PlayerInfo takes the
/// default item by the value's position, so the order must stay as it is.
/// </summary>
public enum ItemType {
	PrimaryWeapon,
	SpecialWeapon,
	HeadArmor,
	BodyArmor,
	ArmsArmor,
	LegsArmor
}
