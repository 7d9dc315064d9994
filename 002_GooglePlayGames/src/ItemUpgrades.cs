/*
 * Tracks an item's upgrade level and the price of each level, and sells the next level through the
 * player's payment. The level persists in PlayerPrefs under the GameObject name plus ".level", so
 * objects with the same name share one level.
 */
using UnityEngine;
using System;

public class ItemUpgrades : MonoBehaviour {

	public Money[] upgradePrices;

	private PlayerInfo playerInfoSource;

	public PlayerInfo playerInfo {
		get {
			if (playerInfoSource == null) {
				playerInfoSource = PlayerInfo.current;
			}
			return playerInfoSource;
		}
	}

	public event Action<ItemUpgrades> onItemUpgradeChanged;

	public int level {
		get {
			return PlayerPrefs.GetInt(levelKey, 0);
		}
		set {
			PlayerPrefs.SetInt(levelKey, value);
		}
	}
	
	private string levelKey {
		get {
			return string.Format("{0}.level", name);
		}
	}

	public Money current {
		get {
			// The price at the stored level; a stored level at or beyond the array length throws.
			return upgradePrices[level];
		}
	}

	public Money next {
		get {
			// Clamped to the last price: with three prices, level 0 gives index 1, and levels 1
			// and 2 both give index 2.
			return level < upgradePrices.Length - 1 ? upgradePrices[level + 1] : upgradePrices[upgradePrices.Length - 1];
		}
	}

	public bool maxLevel {
		get {
			// True from the last index on, so three prices allow two upgrades, levels 0 to 2.
			return level < upgradePrices.Length - 1 ? false : true;
		}
	}

	public bool canPurchase {
		get {
			return playerInfo.CanPurchase(next);
		}
	}

	public bool Do()
	{
		// The top level is checked before payment, so nothing is charged there. The level rises and
		// listeners are notified only when the payment goes through.
		if (!maxLevel && playerInfo.Payment(next, Operation.ItemUpgrade))
		{
			level++;
			OnItemUpgradeChanged();
			return true;
		}
		return false;
	}

	private void OnItemUpgradeChanged()
	{
		if (onItemUpgradeChanged != null)
			onItemUpgradeChanged(this);
	}
}
