/*
 * Base for timed effects: FixedUpdate counts timer down and calls Release once when it reaches
 * zero. Disabling clears timer, so no Release follows.
 */
using UnityEngine;

public class Buff : MonoBehaviour {
	
	protected float timer;
	
	void FixedUpdate () {
		if (timer > 0) {
			timer -= Time.deltaTime;
			if (timer <= 0) {
				Release();
			}
		}
	}

	void OnDisable () {
		timer = 0;
	}
	
	protected virtual void Release () {
		
	}
	
	protected virtual void ReleaseAll () {
		
		// Includes this component, so every buff on the object is released.
		Buff[] buffs = GetComponents<Buff>();
		foreach (Buff buff in buffs) {
			buff.Release();
		}
		
	}
}
