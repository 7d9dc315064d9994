/*
 * A PowerUp whose Apply is empty and skips the base call, so its timers never start.
 */
using UnityEngine;

public class DamageUp : PowerUp
{
    public float damageUp = 0.1f;

    public override void Apply(Hitable hitable)
    {
    }
}
