/*
 * Marker that follows its target's position every frame. SetTarget shows it and plays
 * effectAnimation for a new target, and hides it for null.
 */
using UnityEngine;

public class Crosshair : AObject {
	public Animation effectAnimation;

	AObject target;

	void Update() {
		if (target != null) {
			position = target.position;
		}
	}

	public Crosshair Instantiate() {
		// The clone is placed at the origin; Update then moves it onto its target.
		GameObject clone = (GameObject) Object.Instantiate(gameObject, Vector3.zero, Quaternion.identity);
		return clone.GetComponent<Crosshair>();
	}

	public void SetTarget(AObject target) {
		// Setting the same non-null target again changes nothing and does not replay the effect.
		// Setting null again while visible still hides it.
		if (this.target == target) {
			if (target == null && gameObject.active) {
				Remove();
			}
		}
		else {
			this.target = target;
			if (target == null) {
				Remove();
			}
			else {
				Focus();
			}
		}
	}

	void Focus() {
		gameObject.SetActiveRecursively(true);
		effectAnimation.Play();
	}

	void Remove() {
		if (gameObject) {
			gameObject.SetActiveRecursively(false);
		}
	}
}
