using System;
using UnityEngine;

/// <summary>
/// Locomotion of a unit: Move sends it to a point, Stop halts it, and every change between moving
/// and standing is reported through onStateChanged.
/// </summary>
public abstract class Movement : AObject {

	public enum State {
		Move,
		Stop
	}

	/// <summary>
	/// Top speed; the speed buffs raise and lower it.
	/// </summary>
	public float maxSpeed = 5f;

	public event Action<State> onStateChanged;

	protected State state = State.Stop;

	public float currentSpeed { get; protected set; }
	public Vector3 velocity { get; protected set; }

	public abstract void Move(Vector3 point);
	public abstract void Stop();

	/// <summary>
	/// Raises onStateChanged only when the state really changes.
	/// </summary>
	protected void SetState(State state) {
		if (this.state != state) {
			this.state = state;
			if (onStateChanged != null)
				onStateChanged(state);
		}
	}
}
