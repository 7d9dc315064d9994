/*
 * Drives its truck along a path point by point: whenever the truck has stopped, it moves on to the
 * next point or, at the end, stops and raises onPathFinished.
 */
using System;
using UnityEngine;

public class TruckDriver: AObject {

	const int DELAY = 10;

	public Action<TruckDriver> onPathFinished;

	public Truck truck;
	public TruckPath path;

	void FixedUpdate() {
		if (GetTick(DELAY))
			UpdateBehaviour();
	}

	public void SetPath(TruckPath path) {
		this.path = path;
		truck.Move(path.firstPoint);
	}

	void UpdateBehaviour() {
		Movement movement = truck.movement;
		if (movement.velocity == Vector3.zero) {
			// The end is detected when GetNextPoint returns the truck's own position.
			Vector3 point = path.GetNextPoint(truck.position);
			if (point == truck.position) {
				truck.Stop();
				OnPathFinished();
			}
			else
				truck.Move(point);
		}
	}

	void OnPathFinished() {
		if (onPathFinished != null)
			onPathFinished(this);
	}
}
