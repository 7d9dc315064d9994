/*
 * A step that spawns units on Init and completes when the targets list empties. Spawned units are
 * added to targets as they appear.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialTaskDestroyUnits : TutorialTask {

    public UnitSpawnerInArea spawner;
    public List<Target> targets;

    private void Start() {
        spawner.onUnitSpawned += OnUnitSpawned;
    }

    private void OnUnitSpawned(Unit unit) {
        targets.Add(unit);
        unit.onDestroyed += OnUnitDestroyed;
    }

    private void OnUnitDestroyed(Target target) {
        target.onDestroyed -= OnUnitDestroyed;
        targets.Remove(target);
        // Each unit unsubscribes as it is removed, so the count drops by exactly one per destroyed
        // unit.
        if (targets.Count == 0) {
            Complete();
        }
    }

    public override void Init() {
        base.Init();
        spawner.Spawn();
    }

}
