/*
 * Fires the weapon at random intervals drawn from attackDelay, regardless of any target. It always
 * returns false, so it never claims control.
 */
using UnityEngine;

[RequireComponent(typeof(Unit))]
public class BotTraktorAttackBehaviour: BotBehaviour
{
    public Interval attackDelay;

    float attackTimer;
    float attackTime;


    // --- Unity Event Functions --- //
    void OnEnable ()
    {
        ResetAttack ();
    }
    
    public override bool UpdateBehaviour(float deltaTime)
    {
        if (forcedBehaviour == null || !forcedBehaviour.UpdateBehaviour(deltaTime)) {
            // The timer keeps growing past attackTime until the weapon is ready, so a pending shot
            // fires on the first update where it is ready.
            if ((attackTimer+=deltaTime) > attackTime) {
                if (unit.weapon.ready) {
                    ResetAttack();
                    unit.weapon.Fire();
                }
            }
        }
        return false;
    }
    
    void ResetAttack ()
    {
        attackTimer = 0f;
        attackTime  = Random.Range (attackDelay.min, attackDelay.max);
    }
}
