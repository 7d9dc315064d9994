/*
 * Abstract source of fraction-level orders: where to attack, where is safe, and which targets are
 * enemies.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class Commander: MonoBehaviour
{
    public Fraction fraction;

    public abstract Vector3 GetAttackPoint (Vector3 point);
    public abstract Vector3 GetSafePoint (Vector3 point);
    public abstract List<Target> GetEnemies ();
}
