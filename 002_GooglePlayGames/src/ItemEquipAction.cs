/*
 * Equips this item for its itemType by GameObject name, and reports whether the player's equipped
 * item of that type carries this name; PlayerInfo.current is cached on first use.
 */
using UnityEngine;

public class ItemEquipAction : MonoBehaviour {

	public ItemType itemType;

	private PlayerInfo playerInfoSource;

	protected PlayerInfo playerInfo {
		get {
			if (playerInfoSource == null) {
				playerInfoSource = PlayerInfo.current;
			}
			return playerInfoSource;
		}
	}

	public bool equipped {
		get {
			return playerInfo.GetEquippedItemByType(itemType).Equals(name);
		}
	}

	public void Do () {
		playerInfo.Equip(itemType, name);
	}
}
