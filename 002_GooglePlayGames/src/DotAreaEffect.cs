/*
 * Gathers layer-15 colliders entering its trigger and, every damageTime seconds, makes the mount
 * collide with each one that is still active.
 */
using UnityEngine;
using System.Collections.Generic;

public class DotAreaEffect: AObject {

	public float damageTime = 1;
	public Mount mount;
	List<Target> targets = new List<Target>();
	AObject obstacle;
	float damageTimer;

	void OnEnable() {
		targets.Clear();
	}

	void OnTriggerEnter(Collider other) {
		GameObject go = other.gameObject;
		if (go && go.layer == 15) {
			// Arcade mode skips objects sharing this effect's tag.
			if (!Game.arcadeMode || go.tag != tag) {
				targets.Add((Target)go.GetComponent(typeof(Target)));
			}
		}
	}

	void FixedUpdate() {
		if ((damageTimer += Time.deltaTime) > damageTime) {
			damageTimer = 0;
			for (int i = 0; i < targets.Count; ++i) {
				// Removal steps i back, so the target that shifts into slot i is not skipped.
				if (targets[i] && targets[i].gameObject.active)
					mount.Collide(targets[i]);
				else
					targets.RemoveAt(i--);
			}
		}
	}

	void OnTriggerExit(Collider other) {
		targets.Remove(other.GetComponent<Target>());
	}
}
