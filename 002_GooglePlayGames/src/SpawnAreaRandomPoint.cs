/*
 * Returns a random cell of a randomly chosen SpawnPoint, or this object's position when the list
 * is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnAreaRandomPoint : SpawnArea
{
	#region FIELDS

	public List<SpawnPoint> spawnPoints;

	#endregion

	#region METHODS

	public override Vector3 GetPoint ()
	{
		if(spawnPoints.Count > 0)
		{
			return spawnPoints[Random.Range(0, spawnPoints.Count)].randomPoint;
		}

		return position;
	}

	#endregion
}
