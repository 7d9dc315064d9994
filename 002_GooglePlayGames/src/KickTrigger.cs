/*
 * While spurn is ready, attacks each layer-15 collider staying in the trigger, except same-tag
 * ones in arcade mode.
 */
using UnityEngine;

public class KickTrigger: MonoBehaviour {

	public Spurn spurn;

	void OnTriggerStay(Collider other) {
		if(spurn.ready) {
			GameObject go = other.gameObject;
			if (go.layer == 15) {
				if (!Game.arcadeMode || go.tag != tag)
					spurn.Attack(other);
			}
		}
	}
}
