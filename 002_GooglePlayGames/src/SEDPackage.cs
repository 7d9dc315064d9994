/*
 * Describes one spawn package: unit groups per spawn area, bonus entries and a unitLimit, built
 * with empty arrays or from a parsed dictionary. Packages are nested inside SEDWave and read by
 * the scenario events. The Add and Remove methods rebuild each array through a temporary list so
 * an editor can grow or shrink it.
 */
using System.Collections.Generic;

[System.Serializable]
public class SEDPackage
{
	public SEDSpawner[] spawners;
	public SEDBonus[] bonuses;
	public int unitLimit;

	public SEDPackage()
	{
		spawners = new SEDSpawner[0];
		bonuses = new SEDBonus[0];
	}

	public SEDPackage(object data)
	{
		var dict = data as Dictionary<string, object>;

		if (dict != null)
		{
			// The spawners key is required, because the dictionary indexer throws without it;
			// unitLimit and bonuses are optional.
			var spawnersData = dict["spawners"] as List<object>;

			if (spawnersData != null)
				spawners = SEDSpawner.DeserializeArray(spawnersData);
			if (dict.ContainsKey("unitLimit"))
				unitLimit = int.Parse(dict["unitLimit"].ToString());
			if (dict.ContainsKey("bonuses"))
			{
				var bonusesData = dict["bonuses"] as List<object>;

				if (bonusesData != null)
					bonuses = SEDBonus.DeserializeArray(bonusesData);
			}
			else bonuses = new SEDBonus[0];
		}
	}

	public static SEDPackage[] DeserializeArray(List<object> list)
	{
		SEDPackage[] result = new SEDPackage[list.Count];

		for (int i = 0; i < result.Length; i++)
			result[i] = new SEDPackage(list[i]);
		return result;
	}

	public void AddSpawner()
	{
		List<SEDSpawner> list = new List<SEDSpawner>();

		list.AddRange(spawners);
		list.Add(new SEDSpawner());
		spawners = list.ToArray();
	}

	public void RemoveSpawner(int index)
	{
		List<SEDSpawner> list = new List<SEDSpawner>();

		list.AddRange(spawners);
		// index must lie in 0..Length-1, or RemoveAt throws.
		list.RemoveAt(index);
		spawners = list.ToArray();
	}

	public void AddBonus()
	{
		List<SEDBonus> list = new List<SEDBonus>();

		list.AddRange(bonuses);
		list.Add(new SEDBonus());
		bonuses = list.ToArray();
	}

	public void RemoveBonus(int index)
	{
		List<SEDBonus> list = new List<SEDBonus>();

		list.AddRange(bonuses);
		list.RemoveAt(index);
		bonuses = list.ToArray();
	}
}
