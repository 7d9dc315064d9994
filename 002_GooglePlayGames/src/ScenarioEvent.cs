/*
 * Base for scenario events. It carries an id and spawn areas, a no-op Deserialize for subclasses
 * to override, and helpers that raise onReady and onPackageSpawned only when something is
 * subscribed.
 */
using System;
using System.Collections.Generic;

public class ScenarioEvent : AObject
{
	public int id;
	public SpawnArea[] spawnAreas;

    public virtual void Deserialize(object data)
    {
    }
    protected void OnReady()
    {
        if (onReady != null)
            onReady(this);
    }
    protected void OnPackageSpawned(SEDPackage package)
    {
        if (onPackageSpawned != null)
            onPackageSpawned(this, package);
    }
    public event Action<ScenarioEvent> onReady;
    public event Action<ScenarioEvent, SEDPackage> onPackageSpawned;

    /// <summary>
    /// Names come back in the same order as spawnAreas.
    /// </summary>
    public string[] GetSpawnAreaNames()
    {
        List<string> names = new List<string>();
        foreach (SpawnArea spawnArea in spawnAreas)
        {
            names.Add(spawnArea.name);
        }
        return names.ToArray();
    }
}
