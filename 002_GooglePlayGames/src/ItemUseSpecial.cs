/*
 * Using a special item spends one ammo through the base Do, then fires the robot mount from the
 * player unit's current position and rotation with the current damage.
 */
using UnityEngine;

public class ItemUseSpecial : ItemUse {

	private Player playerSource;

	private Unit playerUnit {
		get {
			if (playerSource == null) {
				playerSource = Player.current;
			}
			return playerSource.unit;
		}
	}

	public override void Do () {
		base.Do();
		robotMount.Use(playerUnit.position, playerUnit.rotation, damage);
	}
}
