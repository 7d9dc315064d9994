/*
 * One wave, stored as an ordered array of packages that SpawnScenarioEvent walks in index order,
 * one per tick. Add and Remove replace the array through a temporary list.
 */
using System.Collections.Generic;

[System.Serializable]
public class SEDWave
{
	public SEDPackage[] packages;

	public SEDWave()
	{
		packages = new SEDPackage[0];
	}

	public SEDWave(object data)
	{
		var dict = data as Dictionary<string, object>;

		if (dict != null)
		{
			// The packages key must exist, or the indexer throws.
			var list = dict["packages"] as List<object>;

			if (list != null)
				packages = SEDPackage.DeserializeArray(list);
		}
	}

	public static SEDWave[] DeserializeArray(List<object> list)
	{
		SEDWave[] result = new SEDWave[list.Count];

		for (int i = 0; i < result.Length; i++)
			result[i] = new SEDWave(list[i]);
		return result;
	}

	public void AddPackage()
	{
		List<SEDPackage> list = new List<SEDPackage>();

		list.AddRange(packages);
		list.Add(new SEDPackage());
		packages = list.ToArray();
	}

	public void RemovePackage(int index)
	{
		List<SEDPackage> list = new List<SEDPackage>();

		list.AddRange(packages);
		list.RemoveAt(index);
		packages = list.ToArray();
	}
}
