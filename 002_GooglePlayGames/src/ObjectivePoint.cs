/*
 * Watches its targets and, when the last one reports destruction, raises onCompleted with itself
 * and deactivates its game object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ObjectivePoint : MonoBehaviour {
	public List<Target> targets;

	public event Action<ObjectivePoint> onCompleted;

	private void Start(){
		foreach (Target target in targets)
			target.onDestroyed += OnTargetDestroyed;
	}

	private void OnTargetDestroyed(Target target){
		target.onDestroyed -= OnTargetDestroyed;
		targets.Remove(target);

		// An empty list never completes on its own, because only a destruction event reaches this
		// check.
		if (targets.Count <= 0){
			if (onCompleted != null)
				onCompleted(this);

			this.gameObject.active = false;
		}
	}
}
