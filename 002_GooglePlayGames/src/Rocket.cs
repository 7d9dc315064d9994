using UnityEngine;

/// <summary>
/// Rocket: waits on its launch point until Launch, then flies like any mount.
/// </summary>
public class Rocket : Mount {

	protected override void Init() {
		currentSpeed = 0;
	}

	public void Launch() {
		currentSpeed = speed;
	}
}
