/*
 * Reads a stat from upgradeValues at the upgrade level held by the ItemUpgrades on the parent
 * transform.
 */
using UnityEngine;

public class ItemUpgradeLevels : ItemUpgrade {

	public float[] upgradeValues;

	private ItemUpgrades upgrades;

	public override float current {
		get {
			return GetValueByIndex(upgrades.level);
		}
	}

	public override float next {
		get {
			return GetValueByIndex(upgrades.level + 1);
		}
	}

	public override float first {
		get {
			return GetValueByIndex(0);
		}
	}

	public override float last {
		get {
			return GetValueByIndex(upgradeValues.Length - 1);
		}
	}

	private void Start () {
		// current and next rely on this lookup, so they can be read only after Start has run.
		upgrades = transform.parent.GetComponent<ItemUpgrades>();
	}

	public override float GetValueByIndex(int index){
		// Indexes past the end return 0: with values 10, 15, 20 at level 2, current is 20 and next
		// is 0.
		return index < upgradeValues.Length ? upgradeValues[index] : 0f;
	}
}
