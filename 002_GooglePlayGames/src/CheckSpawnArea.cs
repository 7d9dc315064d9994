/*
 * Moves itself to a new point from spawnArea about once every delay seconds.
 */
using UnityEngine;

public class CheckSpawnArea : AObject 
{
	public SpawnArea spawnArea;
	public float delay = 1;
	float timer;
	void FixedUpdate()
	{
		if((timer += Time.deltaTime) > delay)
		{
			timer = 0;
			position = spawnArea.GetPoint();
		}
	}
}
