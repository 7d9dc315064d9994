/*
 * Control point scored higher the nearer it is to the querying location; it targets its own
 * position.
 */
using UnityEngine;

public class NearestPoint : ControlPoint
{
	public override float GetAdvantage(Fraction fraction, Vector3 location)
	{
		return -Vector3.Distance(this.position, location);
	}

	public override Vector3 GetLocation()
	{
		return this.position;
	}
}
