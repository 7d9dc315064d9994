/*
 * Adds power, damage times rate of fire, the same product that ItemPreviewPrimary doubles.
 */
using UnityEngine;

public class ItemUsePrimary : ItemUse {

	public float power {
		get {
			return dmgUpgrade.current * rofUpgrade.current;
		}
	}
}
