/*
 * Each frame, turns accelerometer tilt above sensitivity into a move toward a point near the unit,
 * and stops the unit at or below it.
 */
using UnityEngine;

public class UnitAccelerometerMove : UnitMoveControl 
{
	public Accelerometer accelerometer;
	
	public float sensitivity = 0.1f;
	
	private float velocity = 5f;
	
	private void Update()
	{
		if (unitMoveControlDelegate != null)
		{
			Vector3 v = accelerometer.acceleration;
			
			if (v.magnitude > sensitivity)
			{
				Unit unit = unitMoveControlDelegate.GetUnit();
				if (unit != null)
				{
					// Acceleration y maps to world x and negated x to world z, scaled by 5; a
					// reading of (0.2, 0.4) gives an offset of (2, 0, -1).
					Vector3 point = unit.position + new Vector3(v.y, 0, -v.x) * velocity;
					unitMoveControlDelegate.UnitMove(point);
				}
			}
			else
			{
				unitMoveControlDelegate.UnitStop();
			}
		}
	}
}
