/*
 * Spawns unit prefabs chosen by index. Unless addToGeneral is off, it also registers itself at
 * start with the General sharing its tag.
 */
using UnityEngine;

public class UnitSpawnerByID : UnitSpawner
{
    public bool addToGeneral = true;
    public Unit[] units;

    void Start()
    {
        if (addToGeneral)
        {
            General general = General.Find(tag);
            if (general != null)
            {
                general.AddSpawner(this);
            }
        }
	}

    public void Spawn(int id, Vector3 position, int level, Quaternion rotation)
    {
        if (id >= 0 && id < units.Length)
        {
            // Each TargetConfig on the new instance is initialised before OnUnitSpawned reports
            // the unit, so listeners see it already configured.
            Unit unit = units[id].Instantiate(position, rotation);
            TargetConfig[] configs = unit.GetComponents<TargetConfig>();
            foreach (TargetConfig config in configs)
            {
                config.Init();
            }
            OnUnitSpawned(unit);
        }
        else
        {
            Debug.Log("Invalid unit id.");
        }
    }
    /// <summary>
    /// Returns the first spawner in the scene whose tag matches, or null when none does.
    /// </summary>
    public static UnitSpawnerByID Find(string tag)
    {
        Object[] spawners = FindObjectsOfType(typeof(UnitSpawnerByID));
        foreach (Object spawner in spawners)
        {
            UnitSpawnerByID ss = spawner as UnitSpawnerByID;
            if (ss != null && ss.tag == tag) return ss;
        }
        return null;
    }
}
