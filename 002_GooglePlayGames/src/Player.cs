/*
 * Holds the player's fraction and current unit and passes unit changes on to its listeners.
 * SpawnHero listens to the spawner and then spawns. Each spawned unit joins the Friendly fraction,
 * and the listeners get OnUnitSet with that unit. When the unit is destroyed the listeners get
 * OnUnitSet(null).
 */
using System.Collections.Generic;
using UnityEngine;

public class Player : AObject
{
	public List<PlayerListener> listeners;

    private Fraction fractionCache;
    public Fraction fraction
    {
        get
        {
            if (this.fractionCache == null)
            {
                this.fractionCache = Fraction.Find("Friendly");
            }
            return this.fractionCache;
        }
    }

    public Unit unit
    {
        get;
        private set;
    }

    /// <summary>
    /// Searches for the Player-tagged object on every read and returns null when there is none.
    /// </summary>
    public static Player current
    {
        get
        {
            GameObject player = GameObject.FindWithTag("Player");
            return player != null ? player.GetComponent<Player>() : null;
        }
    }

    private void Awake()
    {
        // Appends every PlayerListener on this object to the entries already in the list.
        this.listeners.AddRange(this.GetComponents<PlayerListener>());
    }

    public void SpawnHero(HeroSpawner spawner, Vector3 position, Quaternion rotation)
    {
        // Subscribes before spawning, so the spawn event is not missed.
        spawner.onUnitSpawned += OnUnitSpawned;

        spawner.SpawnHero(position, rotation);
    }

    private void OnUnitSpawned(Unit unit)
    {
        unit.onDestroyed += this.OnUnitDestroyed;

        this.fraction.AddUnit(unit);
        this.SetUnit(unit);
    }

    private void OnUnitDestroyed(Target unit)
    {
        unit.onDestroyed -= this.OnUnitDestroyed;
        this.SetUnit(null);
    }

    private void SetUnit(Unit unit)
    {
        // Updates unit before notifying, so listeners that read player.unit see the new value.
        this.unit = unit;

        foreach (PlayerListener listener in this.listeners)
        {
            listener.OnUnitSet(unit);
        }
    }
}
