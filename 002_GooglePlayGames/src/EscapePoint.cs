using UnityEngine;

/// <summary>
/// Scores by closeness: the nearer the point to the location, the higher the advantage.
/// </summary>
public class EscapePoint : ControlPoint
{
	private Vector3 randomPoint;

	public override float GetAdvantage(Fraction fraction, Vector3 location)
	{
		// Negated distance, so a point 3 units away (-3) beats one 10 units away (-10).
		return -Vector3.Distance(this.position, location);
	}

	public override Vector3 GetLocation()
	{
		return this.position;
	}
}
