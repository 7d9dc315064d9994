/*
 * Keeps the unit within a band of weapon range ± deltaRange from the nearest enemy within vision.
 * FixedUpdate aims continuously but fires only while the distance lies in that band and the weapon
 * is aimed and ready. A forced behaviour that returns true overrides movement.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Unit))]
public class BotRocketAttackBehaviour : BotBehaviour
{
    public float vision = 15;
    public Target target;   
    public float deltaRange = 0.5f;

    Weapon weapon;
    Interval range;

    // --- Unity Events --- //
    void Start ()
    {
        weapon = unit.weapon;
        // Example: weapon range 6 with deltaRange 0.5 gives a band of 5.5 to 6.5.
        range  = new Interval(weapon.range-deltaRange, weapon.range+deltaRange);
    }
    
    void FixedUpdate ()
    {
        // There is no range check here; the target is dropped only once it is dead.
        if (target != null && target.alive) {
            unit.AimWeapon(target.position - unit.position);

            float dist = Vector3.Distance(target.position, unit.position);
            if (range.Include(dist) && weapon.aim && weapon.ready) {
                unit.Fire();
            }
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

        if (forcedBehaviour != null  &&  forcedBehaviour.UpdateBehaviour (deltaTime)) {
            return true;
        }

        if (target != null  &&  target.show) {

            // Посчитать дистанцию
            float distance = Vector3.Distance (unit.position, target.position);
            // Too close: move to a point range.max away on the line from the target. Too far: head
            // to range.max ahead of where the target faces. Inside the band: hold position.
            if (distance < range.min) {
                Vector3 dir = (unit.position - target.position).normalized  *  range.max;
                unit.Move(target.position+dir);
            } else
            if (distance > range.max) {
                unit.Move (target.position + target.forward * range.max);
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
