/*
 * Drives wave spawning from FixedUpdate: every updateDelay seconds it tries the next package of
 * the active wave. It spawns each unit group's count of units in the area chosen by spawner id,
 * then reports the package. Once a wave's packages are spent, a later tick moves to the next wave,
 * and onWavesFinished fires after the last wave.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnScenarioEvent : ScenarioEvent
{
	public SEDWave[] waves;
	private Fraction fraction;
	private UnitSpawnerByID unitSpawner;
	private float timer;
	public float updateDelay = 1.0f;
	public event System.Action<SpawnScenarioEvent, int> onWaveStarted;
	public event System.Action<SpawnScenarioEvent> onWavesFinished;

	public int activeWave
	{
		get;
		private set;
	}

	public int activePackage
	{
		get;
		private set;
	}

	private void Start()
	{
		fraction = Fraction.Find(base.tag);
		unitSpawner = UnitSpawnerByID.Find(base.tag);
	}

	private void FixedUpdate()
	{
		if (activeWave >= waves.Length)
			return;
		if ((timer += Time.deltaTime) > updateDelay)
		{
			timer = 0.0f;

			SEDWave wave = waves[activeWave];

			if (activePackage < wave.packages.Length)
			{
				var package = wave.packages[activePackage];

				// A package waits while fraction.limit is above its unitLimit; the timer still
				// resets, so the check repeats every updateDelay without advancing.
				if (fraction.limit <= package.unitLimit)
				{
					// Fires only when a wave's first package actually spawns, so a held-back first
					// package delays this event.
					if (activePackage == 0 && onWaveStarted != null)
						onWaveStarted(this, activeWave);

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
					activePackage++;
				}
			}
			else
			{
				// Advancing takes a tick of its own: with updateDelay 1 and a two-package wave,
				// the packages spawn on ticks 1 and 2, the wave advances on tick 3, and the next
				// wave's first package spawns on tick 4.
				activePackage = 0;
				activeWave++;

				if (activeWave >= waves.Length && (onWavesFinished != null))
					onWavesFinished(this);
			}
		}
	}

	public override void Deserialize(object data)
	{
		var dict = data as Dictionary<string, object>;

		if (dict != null)
		{
			var list = dict["waves"] as List<object>;

			if (list != null)
				waves = SEDWave.DeserializeArray(list);
		}
	}

	public void AddWave()
	{
		var list = new System.Collections.Generic.List<SEDWave>();

		list.AddRange(waves);
		list.Add(new SEDWave());
		waves = list.ToArray();
	}

	public void RemoveWave(int index)
	{
		var list = new System.Collections.Generic.List<SEDWave>();

		list.AddRange(waves);
		list.RemoveAt(index);
		waves = list.ToArray();
	}

	private void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.cyan;

		foreach (var spawnArea in spawnAreas)
			Gizmos.DrawWireSphere(spawnArea.position, 5.0f);
	}
}
