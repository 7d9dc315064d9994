/*
 * Spawns a package of units each time a chosen scenario target is hit while its armor rate is
 * below healthRate, up to count times. Start looks up the target by index through the scenario's
 * ScenarioAssaultData and subscribes only if the target exists. Deserialize fills package, count
 * and the rate threshold.
 */
using UnityEngine;
using System.Collections.Generic;

public class TargetHealthScenarioEvent : ScenarioEvent
{
	public int targetID;
	public int count;
	public float healthRate;
	public SEDPackage package;
	private Target target;
	private UnitSpawnerByID unitSpawner;

	private void Start()
	{
		Scenario scenario = Scenario.Find();
		ScenarioAssaultData assaultData = scenario.GetComponent<ScenarioAssaultData>();

		target = assaultData.GetTargetByID(targetID);

		if (target != null)
		{
			target.onHit += OnTargetHit;
			unitSpawner = UnitSpawnerByID.Find(base.tag);
		}
	}

	private void OnTargetHit(Target target)
	{
		// Every qualifying hit fires, not only the first crossing: with count 2 and healthRate
		// 0.5, the first two hits below 0.5 each spawn the package, and later hits do nothing.
		if (count > 0 && target.armor.rate < healthRate)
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
			count--;
		}
	}

	public override void Deserialize(object data)
	{
		var dict = data as Dictionary<string, object>;

		// The package key must exist, or the indexer throws; count and rate keep their current
		// values when absent.
		if (dict != null)
		{
			package = new SEDPackage(dict["package"]);

			if (dict.ContainsKey("count"))
				count = int.Parse(dict["count"].ToString());
			if (dict.ContainsKey("rate"))
				healthRate = float.Parse(dict["rate"].ToString());
		}
	}

	private void OnDrawGizmosSelected()
	{
		if (target != null)
		{
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere(target.position, 5.0f);
		}

		if (spawnAreas.Length > 0)
		{
			Gizmos.color = Color.cyan;

			foreach (var spawnArea in spawnAreas)
				Gizmos.DrawWireSphere(spawnArea.position, 5.0f);
		}
	}
}
