/*
 * One unit group of a spawner: the unit id, how many copies to spawn and at which level, read from
 * a parsed dictionary.
 */
using System.Collections.Generic;

[System.Serializable]
public class SEDUnit
{
	public int id;
	public int count;
	public int level;

	public SEDUnit()
	{
		id = 0;
		count = 0;
		level = 0;
	}

	public SEDUnit(object data)
	{
		var dict = data as Dictionary<string, object>;

		if (dict != null)
		{
			// All three keys are required, and any missing one throws from the indexer.
			id = int.Parse(dict["id"].ToString());
			count = int.Parse(dict["count"].ToString());
			level = int.Parse(dict["level"].ToString());
		}
	}

	public static SEDUnit[] DeserializeArray(List<object> list)
	{
		SEDUnit[] result = new SEDUnit[list.Count];

		for (int i = 0; i < result.Length; i++)
			result[i] = new SEDUnit(list[i]);
		return result;
	}
}
