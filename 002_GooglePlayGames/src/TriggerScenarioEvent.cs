/*
 * Spawns a package of units each time the assigned trigger reports an entry, for at most count
 * entries, then reports the package through OnPackageSpawned. Units go to the spawn areas picked
 * by each spawner's id, and out-of-range ids are logged and skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class TriggerScenarioEvent : ScenarioEvent
{
	public ScenarioTrigger trigger;
	public int count;
	public SEDPackage package;
	private UnitSpawnerByID unitSpawner;

	private void Start()
	{
		unitSpawner = UnitSpawnerByID.Find(base.tag);
		trigger.onEnter += OnScenarioTriggerEnter;
	}

	private void OnScenarioTriggerEnter(ScenarioTrigger trigger)
	{
		if (count > 0)
		{
			foreach (SEDSpawner spawner in package.spawners)
			{
				int spawnerId = spawner.id;

				if (spawnerId >= 0 && spawnerId < spawnAreas.Length)
				{
					SpawnArea spawnArea = spawnAreas[spawnerId];

					foreach (SEDUnit unit in spawner.units)
					{
						for (int i = 0; i < unit.count; i++)
							unitSpawner.Spawn(unit.id, spawnArea.GetPoint(), unit.level, Quaternion.identity);
					}
				}
				else Debug.Log(string.Format("ScenarioEvent({0}): Invalid spawn id.", id));
			}

			OnPackageSpawned(package);
			// Decrementing after each spawn limits the package to count entries; a count of 0 or
			// less spawns nothing.
			count--;
		}
	}

	public override void Deserialize(object data)
	{
		var dict = data as Dictionary<string, object>;

		// The package key must exist, or the indexer throws; count keeps its current value when
		// absent.
		if (dict != null)
		{
			package = new SEDPackage(dict["package"]);

			if (dict.ContainsKey("count"))
				count = int.Parse(dict["count"].ToString());
		}
	}

	private void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.cyan;

		foreach (var spawnArea in spawnAreas)
			Gizmos.DrawWireSphere(spawnArea.position, 5.0f);
	}
}
