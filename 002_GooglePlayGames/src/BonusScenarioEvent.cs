/*
 * Spawns bonuses alongside another scenario event. Once started, it listens for that event's
 * package-spawned callback. For each bonus entry in the package, it has the shared bonus spawner
 * create that bonus at a point inside the area chosen by the entry's spawnerId. SEDBonus is the
 * serializable entry, built with defaults or from a parsed dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusScenarioEvent : MonoBehaviour
{
	public ScenarioEvent scenarioEvent;
	private BonusSpawnerByID bonusSpawner;
	public List<SpawnArea> spawnAreas = new List<SpawnArea>();

	private void Start()
	{
		bonusSpawner = BonusSpawnerByID.current;
		scenarioEvent.onPackageSpawned += OnPackageSpawned;
	}

	private void OnPackageSpawned(ScenarioEvent scenarioEvent, SEDPackage package)
	{
		foreach (SEDBonus bonusData in package.bonuses)
		{
			int spawnerId = bonusData.spawnerId;

			// spawnerId indexes spawnAreas directly, so with 3 areas an entry with id 3 is logged
			// and skipped, and the other bonuses still spawn.
			if (spawnerId >= 0 && spawnerId < spawnAreas.Count)
			{
				SpawnArea spawnArea = spawnAreas[spawnerId];

				bonusSpawner.Spawn(bonusData.bonusId, bonusData.bonusRate, spawnArea.GetPoint());
			}
			else Debug.Log("BonusScenarioEvent: Invalid spawn id.");
		}
	}

	private void OnDrawGizmosSelected()
	{
		if (spawnAreas.Count > 0)
		{
			Gizmos.color = Color.green;

			foreach (var spawnArea in spawnAreas)
				Gizmos.DrawWireSphere(spawnArea.position, 5.0f);
		}
	}

	public string[] GetSpawnAreaNames()
	{
		List<string> names = new List<string>();

		foreach (SpawnArea spawnArea in spawnAreas)
			names.Add(spawnArea.name);

		return names.ToArray();
	}
}

[System.Serializable]
public class SEDBonus
{
	public int bonusId;
	public float bonusRate;
	public int spawnerId;

	public SEDBonus()
	{
		bonusId = 0;
		bonusRate = 1.0f;
		spawnerId = 0;
	}

	/// <summary>
	/// A key missing from the dictionary leaves its field at 0 rather than the parameterless
	/// defaults, so an absent bonusRate yields 0, not 1.
	/// </summary>
	public SEDBonus(object data)
	{
		var dict = data as Dictionary<string, object>;

		if (dict != null)
		{
			if (dict.ContainsKey("bonusId"))
				bonusId = int.Parse(dict["bonusId"].ToString());
			if (dict.ContainsKey("bonusRate"))
				bonusRate = float.Parse(dict["bonusRate"].ToString());
			if (dict.ContainsKey("spawnerId"))
				spawnerId = int.Parse(dict["spawnerId"].ToString());
		}
	}

	public static SEDBonus[] DeserializeArray(List<object> list)
	{
		SEDBonus[] result = new SEDBonus[list.Count];

		for (int i = 0; i < result.Length; i++)
			result[i] = new SEDBonus(list[i]);
		return result;
	}
}
