/*
 * One spawner entry of a package: the id of the spawn area to use and the unit groups to spawn
 * there, with list-backed helpers to add or remove units.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SEDSpawner
{
	public int id;
	public SEDUnit[] units;

	public SEDSpawner()
	{
		id = 0;
		units = new SEDUnit[0];
	}

	public SEDSpawner(object data)
	{
		var dict = data as Dictionary<string, object>;

		if (dict != null)
		{
			// units is a required key, because the indexer throws without it; id is optional and
			// otherwise stays 0.
			var list = dict["units"] as List<object>;

			if (list != null)
				units = SEDUnit.DeserializeArray(list);
			if (dict.ContainsKey("id"))
				id = int.Parse(dict["id"].ToString());
		}
	}

	public static SEDSpawner[] DeserializeArray(List<object> list)
	{
		SEDSpawner[] result = new SEDSpawner[list.Count];

		for (int i = 0; i < result.Length; i++)
			result[i] = new SEDSpawner(list[i]);
		return result;
	}

	public void AddUnit()
	{
		List<SEDUnit> list = new List<SEDUnit>();

		list.AddRange(units);
		list.Add(new SEDUnit());
		units = list.ToArray();
	}

	public void RemoveUnit(int index)
	{
		List<SEDUnit> list = new List<SEDUnit>();

		list.AddRange(units);
		list.RemoveAt(index);
		units = list.ToArray();
	}
}
