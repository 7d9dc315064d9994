/*
 * Picks a random grid point whose distance from a center lies within a range. The center is the
 * target's position when set, otherwise this object's position.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnAreaInRange : SpawnArea
{
	#region FIELDS

	public Transform target;
	public Interval range;
	/// <summary>
	/// Taken from PointGrid.current in Start; until then GetPoint returns the center itself.
	/// </summary>
	private PointGrid pointGrid;
	/// <summary>
	/// Reused between calls and cleared each time to hold the indices of qualifying points.
	/// </summary>
	private List<int> indexes = new List<int>();

	#endregion

	#region SYSTEM METHODS

	void Start ()
	{
		pointGrid = PointGrid.current;
	}

	#endregion

	#region METHODS

	public override Vector3 GetPoint ()
	{
		Vector3 position = target ? target.position : this.position;
		
		if(pointGrid != null)
		{
			Vector3[] points = pointGrid.points;
			indexes.Clear();

			for(int i = 0; i < points.Length; i++)
			{
				Vector3 point = points[i];
				float distance = Vector3.Distance(position, point);

				// Range 10 to 20 with grid points at 5, 15 and 25 keeps only the point at 15.
				if(range.Include(distance))
				{
					indexes.Add(i);
				}
			}

			// When no grid point qualifies, the center is returned unchanged.
			if(indexes.Count > 0)
			{
				position = points[indexes[Random.Range(0, indexes.Count)]];
			}
		}
		
		return position;
	}

	/// <summary>
	/// Draws the outer range in blue and the inner range in cyan around the same center used by
	/// GetPoint.
	/// </summary>
	void OnDrawGizmosSelected ()
	{
		Vector3 position = target ? target.position : this.position;
		
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(position, range.max);
		
		Gizmos.color = Color.cyan;
		Gizmos.DrawWireSphere(position, range.min);
	}

	#endregion
}
