/*
 * Scales a unit's max speed and its "Run" animation speed for a timed duration. Release undoes
 * both. A forced apply locks out unforced ones until the buff is released.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpeedBuff : Buff {
	private Movement movement;
	private float speedDelta;
	private List <AnimationState> runStates = new List <AnimationState> ();
	private List <float> runStatesBaseSpeed = new List <float> ();
	private bool locked = false;

	public static SpeedBuff Init (Unit unit) {
		SpeedBuff buff = unit.GetComponent <SpeedBuff> ();
		if (buff == null) {
			buff = unit.gameObject.AddComponent <SpeedBuff> ();
		}

		return buff;
	}

	public void Apply (float rate, float time, bool forceLock) {
		// An unforced apply first undoes the previous boost, so rates do not stack.
		if (locked && !forceLock) {
			return;
		} else if (forceLock) {
			ReleaseAll ();
		} else {
			Release ();
		}
		locked = forceLock;

		if (movement == null) {
			movement = GetComponent <Movement> ();
		}

		if (movement != null) {
			// Example: maxSpeed 10 at rate 1.5 gives delta 5, so speed becomes 15, and Release
			// subtracts the same 5.
			speedDelta = movement.maxSpeed * rate - movement.maxSpeed;
			movement.maxSpeed += speedDelta;
			timer = time;
		}

		// Run states and their base speeds are collected once, on the first apply, from every
		// Animation in the children.
		if (runStates.Count == 0) {
			Animation[] animations = GetComponentsInChildren <Animation> ();
			foreach (Animation animation in animations) {
				foreach (AnimationState state in animation) {
					if (state.clip.name == "Run") {
						runStates.Add (state);
						runStatesBaseSpeed.Add (state.speed);
					}
				}
			}
		}

		foreach (AnimationState state in runStates) {
			state.speed *= rate;
		}
	}

	/// <summary>
	/// Restores the stored base animation speeds instead of dividing, so repeated multiplications
	/// leave no residue.
	/// </summary>
	override protected void Release () {
		if (movement != null) {
			movement.maxSpeed -= speedDelta;
		}

		for (int i = 0; i < runStates.Count; i++) {
			runStates[i].speed = runStatesBaseSpeed[i];
		}

		speedDelta = 0f;
		locked = false;
	}
}
