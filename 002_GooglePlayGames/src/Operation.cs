/// <summary>
/// Why the player's money changed; its name is what the analytics log.
/// </summary>
public enum Operation {
	None,
	/// <summary>
	/// The balance was set outright rather than changed by a delta.
	/// </summary>
	SetValue,
	Item,
	ItemAmmo,
	ItemUpgrade,
	Repair,
	Exchange,
	Supply,
	Mission,
	MissionComplete,
	LevelUp,
	RewardedVideo,
	IAP,
	IAPSandbox
}
