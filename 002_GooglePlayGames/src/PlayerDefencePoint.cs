/*
 * Control point that sends units toward whichever of the player's enemies is nearest the player's
 * unit; it is worth a fixed advantage while the player's fraction has enemies.
 */
using UnityEngine;

public class PlayerDefencePoint : ControlPoint
{
	private Player player;

	public float advantage = 1f;

	private void Start()
	{
		this.player = Player.current;
	}

	public override float GetAdvantage(Fraction fraction, Vector3 location)
	{
		// With no enemies, the score is negative infinity, the lowest possible value.
		return (this.player.fraction.enemies.Count > 0) ? this.advantage : float.NegativeInfinity;
	}

	public override Vector3 GetLocation()
	{
		Unit unit = this.player.unit;
		Vector3 position = this.position;
		if (unit != null)
		{
			float nearestDistance = float.PositiveInfinity;
			foreach (Target enemy in this.player.fraction.enemies)
			{
				// Squared distances are enough to pick the nearest enemy; if there is no unit or
				// no enemy, the point's own position is returned.
				float sqrMagnitude = (unit.position - enemy.position).sqrMagnitude;
				if (sqrMagnitude < nearestDistance)
				{
					nearestDistance = sqrMagnitude;
					position = enemy.position;
				}
			}
		}
		return position;
	}

	private void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.cyan;
		Gizmos.DrawSphere(base.transform.position, 1f);
	}
}
