/*
 * The nearest enemy within vision becomes the target. UpdateBehaviour walks toward it until it is
 * inside weapon range and then stops, while FixedUpdate aims and fires as long as the target is
 * alive and in range. A forced behaviour that returns true overrides movement, although target
 * selection runs before it. SetTarget and FindEnemy are protected so subclasses can use them.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Unit))]
public class BotMeleeAttackBehaviuor : BotBehaviour
{
    public float vision = 15;
    public Target target;

    /// <summary>
    /// Copied from the weapon at Start; both the stop distance and the fire distance use it.
    /// </summary>
    protected float range;
    
    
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
        // Losing the target here resets the weapon and leaves target null, which starts a new
        // search on the next UpdateBehaviour.
        if (target != null && target.alive && target.position.IsDistanceLow(unit.position, range)) {
            unit.AimWeapon(target.position - unit.position);
            if (unit.weapon.aim && unit.weapon.ready) {
                unit.Fire();
            }
        } else {
            SetTarget (null);
        }
    }	
    // --- //


    // --- Public --- //
    public override bool UpdateBehaviour (float deltaTime)
    {
        if (target == null) {
            SetTarget (FindEnemy());
        }

        if (forcedBehaviour != null  &&  forcedBehaviour.UpdateBehaviour (deltaTime)) {
            return true;
        }

        if (target != null  &&  target.alive) {

            // Посчитать дистанцию
            float distance = Vector3.Distance (unit.position, target.position);
            // Example with range 2: at distance 5 it moves toward the target; at 1.5 it stops so
            // FixedUpdate can fire.
            if (distance > range) {
                unit.Move (target.position);
            } else {
                unit.Stop ();
            }
        
            return true;
        }
        return false;
    }
    
    public override void Remove ()
    {
        unit.ResetWeapon ();
        base.Remove ();
    }

    protected  void SetTarget (Target target)
    {
        if (this.target != null) {
            unit.ResetWeapon ();
        }
        this.target = target;
    }

    protected  Target FindEnemy ()
    {
        Target minTarget = null;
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
    // --- //
}
