/*
 * Base for AI target points: each subclass scores itself for a fraction at a location and reports
 * where to head.
 */
using UnityEngine;

public abstract class ControlPoint : AObject
{
	private const float INFELICITY = 0.1f;

	protected float infelicity
	{
		get
		{
			return Random.value * INFELICITY;
		}
	}

	public abstract float GetAdvantage(Fraction fraction, Vector3 location);

	public abstract Vector3 GetLocation();
}
