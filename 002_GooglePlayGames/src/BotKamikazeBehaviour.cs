/*
 * Chases the nearest enemy within vision by moving straight onto it. FixedUpdate calls Fire on
 * every step while the target is shown and within weapon range. Unlike the other attack behaviours
 * here, it never aims and never consults a forced behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Unit))]
public class BotKamikazeBehaviour : BotBehaviour
{
    public float vision = 15;
    public Target target;

    float range;
    
    
    // --- Unity Events --- //
    void OnEnable ()
    {
        target = null;
    }
    
    void Start ()
    {
        range = unit.weapon.range;
    }
    
    void FixedUpdate ()
    {
        // Tests target.show rather than alive. Any failed check clears the target, so the next
        // UpdateBehaviour picks a new one.
        if (target != null && target.show && target.position.IsDistanceLow(unit.position, range)) {
            unit.Fire();
        } else {
            SetTarget (null);
        }
    }	
    // --- //

    public override bool  UpdateBehaviour(float deltaTime)
    {
        if (target == null) {
            SetTarget(FindEnemy());
        }

        if (target != null  &&  target.show) {
            unit.Move (target.position);

            return true;
        }
        return false;
    }

    void SetTarget (Target target)
    {
        if (this.target != null) {
            unit.ResetWeapon ();
        }
        this.target = target;
    }

    Target FindEnemy ()
    {
        Target minTarget = null;
        // Only enemies closer than vision count, and the closest one wins.
        float minDist = vision;
        List<Target> targets = behaviourDelegate.GetEnemes();
        foreach (Target target in targets) {
            float dist = Vector3.Distance (target.position, unit.position);
            if (dist < minDist) {
                minTarget = target;
                minDist   = dist;
            }
        }
        return minTarget;
    }
}
