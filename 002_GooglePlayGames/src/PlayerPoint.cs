/*
 * Control point that follows the player's unit and is worth a fixed advantage while that unit
 * exists.
 */
using UnityEngine;

public class PlayerPoint : ControlPoint
{
	private Player playerReference;

	public float advantage = 1f;

	private Player player
	{
		get
		{
			// Player.current is fetched lazily and cached, and it is fetched again on each access
			// while still null.
			if (this.playerReference == null)
			{
				this.playerReference = Player.current;
			}
			return this.playerReference;
		}
	}

	public override float GetAdvantage(Fraction fraction, Vector3 location)
	{
		Unit unit = (!(this.player != null)) ? null : this.player.unit;
		// Without a unit, the score is negative infinity and GetLocation falls back to the point's
		// own position.
		return (!(unit != null)) ? float.NegativeInfinity : this.advantage;
	}

	public override Vector3 GetLocation()
	{
		Unit unit = (!(this.player != null)) ? null : this.player.unit;
		return (!(unit != null)) ? this.position : unit.position;
	}

	private void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.cyan;
		Gizmos.DrawSphere(base.transform.position, 1f);
	}
}
