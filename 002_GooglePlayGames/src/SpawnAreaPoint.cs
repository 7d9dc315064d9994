/*
 * Hands out spawn positions from a set of SpawnPoints, in turn or by index.
 */
using UnityEngine;

public class SpawnAreaPoint : SpawnArea
{
	#region FIELDS

	public SpawnPoint[] spawnPoints;
	private int pointIndex;

	#endregion

	#region METHODS

	public override Vector3 GetPoint ()
	{
		int count = spawnPoints.Length;
		if(count > 0)
		{
			// Round-robin over the points, taking a random cell from each; with no points, this
			// object's position is used.
			return spawnPoints[pointIndex ++ % count].randomPoint;
		}

		return position;
	}

	/// <summary>
	/// A valid index returns that SpawnPoint's next cell in turn; an invalid one logs and falls
	/// back to this object's position.
	/// </summary>
	public Vector3 GetPointById (int index)
	{
		if(index >= 0 && index < spawnPoints.Length)
		{
			return spawnPoints[index].point;
		}

		Debug.Log ("SpawnAreaPoint : invalid index.");
		return position;
	}

	#endregion
}
