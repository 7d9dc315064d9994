/*
 * Base usable item: each Do spends one ammo, damage is the current damage upgrade value, and
 * cooldown is the inverse of the rate of fire, so a rate of 4 gives 0.25.
 */
using UnityEngine;

public class ItemUse: MonoBehaviour {

	public ItemUpgrade dmgUpgrade;
	public ItemUpgrade rofUpgrade;

	public RobotMount robotMount;

	private ItemAmmo ammoSource;

	public ItemAmmo ammo {
		get {
			if (ammoSource == null) {
				ammoSource = GetComponent<ItemAmmo>();
			}
			return ammoSource;
		}
	}

	public bool available {
		get {
			return !ammo.empty;
		}
	}

	public float damage {
		get {
			return dmgUpgrade.current;
		}
	}

	public float cooldown {
		get {
			return 1f / rofUpgrade.current;
		}
	}

	public virtual void Do () {
		ammo.Change(-1);
    }
}
