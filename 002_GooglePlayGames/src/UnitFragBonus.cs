/*
 * Counts kills of units from one spawner. Each destroyed unit adds fragBonusPoint points to the
 * fraction and one frag to the count.
 */
using UnityEngine;

public class UnitFragBonus : MonoBehaviour {

    public Fraction fraction;
    public UnitSpawner enemySpawner;
    public int frags;
    public int fragBonusPoint = 5;

    private void Start() {
        enemySpawner.onUnitSpawned += OnUnitSpawned;
    }

    private void OnUnitSpawned(Unit unit) {
        unit.onDestroyed += OnUnitDestroyed;
    }

    private void OnUnitDestroyed(Target target) {
        target.onDestroyed -= OnUnitDestroyed;
        fraction.IncreasePoints(fragBonusPoint);
        frags++;
    }

}
