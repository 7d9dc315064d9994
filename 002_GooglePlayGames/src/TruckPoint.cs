/*
 * Control point with a constant score of 1 that targets its own position; in the editor it draws a
 * wire sphere when selected.
 */
using UnityEngine;

public class TruckPoint : ControlPoint
{
	public override float GetAdvantage(Fraction fraction, Vector3 location)
	{
		return 1f;
	}

	public override Vector3 GetLocation()
	{
		return this.position;
	}

	private void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.cyan;
		Gizmos.DrawWireSphere(base.transform.position, 1f);
	}
}
