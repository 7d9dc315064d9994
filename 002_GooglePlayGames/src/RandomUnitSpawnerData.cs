/*
 * Supplies spawner settings: a fixed delay and a unit picked by weighted random chance.
 */
using UnityEngine;

public class RandomUnitSpawnerData : SpawnerData {

    [System.Serializable]
    public class UnitDrop
    {
        public Unit unit;
        public float chance;

        public UnitDrop(Unit unit, float chance)
        {
            this.unit = unit;
            this.chance = chance;
        }
    }
    public UnitDrop[] unitDrops;

    public float spawnDelay = 1;
    public override float delay { get { return spawnDelay; } }

    public override Unit GetUnit()
    {
        // Chances add up until they exceed the roll: with chances 0.2 and 0.2, a roll of 0.3
        // returns the second unit and 0.5 returns null, as does any roll that reaches the total.
        float val = Random.value;
        float weight = 0;

        foreach (UnitDrop unitDrop in unitDrops)
        {
            weight += unitDrop.chance;
            if (weight > val)
            {
                return unitDrop.unit;
            }
        }

        return null;
    }
}

/// <summary>
/// Abstract spawner settings: a limit, a delay and the next unit to spawn.
/// </summary>
public abstract class SpawnerData : MonoBehaviour
{
    public float limit = 6;

    public abstract float delay { get; }

    public abstract Unit GetUnit();
}
