/*
 * At start, reads the current player's equipped head, body, arms and legs armor and primary
 * weapon, and shows those skins on the child robot and weapon.
 */
using UnityEngine;
using System.Collections.Generic;

public class RobotItemsPreview: MonoBehaviour {

	void Start() {
		PlayerInfo playerInfo = PlayerInfo.current;
		List<string> parts = new List<string>();

		RobotSkin robotSkin = GetComponentInChildren<RobotSkin>();
		parts.Add(playerInfo.GetEquippedItemByType(ItemType.HeadArmor));
		parts.Add(playerInfo.GetEquippedItemByType(ItemType.BodyArmor));
		parts.Add(playerInfo.GetEquippedItemByType(ItemType.ArmsArmor));
		parts.Add(playerInfo.GetEquippedItemByType(ItemType.LegsArmor));
		// RobotSkin matches parts by name, so the list order does not matter.
		robotSkin.SwitchSkin(parts);

		string weapon = playerInfo.GetEquippedItemByType(ItemType.PrimaryWeapon);
		WeaponSkin weaponSkin = GetComponentInChildren<WeaponSkin>();
		weaponSkin.SwitchSkin(weapon);
	}
}
