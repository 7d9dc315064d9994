using System;
using UnityEngine;

/// <summary>
/// Thrown saw blade. Tells the thrower when it is gone, so the saw can come back on the robot.
/// </summary>
public class SawMount : Mount {

	public event Action<SawMount> onRemove;

	/// <summary>
	/// Listeners are told before the saw goes back to the pool.
	/// </summary>
	public override void Remove() {
		if (onRemove != null)
			onRemove(this);
		base.Remove();
	}
}
