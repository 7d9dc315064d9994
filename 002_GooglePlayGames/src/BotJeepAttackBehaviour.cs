/*
 * Picks the nearest enemy within vision and keeps the unit in a distance band measured against its
 * weapon range. UpdateBehaviour chooses the target and the movement, while FixedUpdate aims and
 * fires. FixedUpdate drops the target once it is dead or out of range, and SetTarget then resets
 * the weapon. A forced behaviour that returns true takes precedence over movement, but target
 * selection still runs first.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Unit))]
public class BotJeepAttackBehaviour: BotBehaviour
{
    private const float INFELICITY = 0.9f;

    public float vision = 15;
    public float evadeAngle = 30;
    /// <summary>
    /// Fractions of weapon range. Below min the bot backs off, between min and max it sidesteps
    /// with a rotated offset, and beyond max it closes in.
    /// </summary>
    public Interval attackDistanceRate = new Interval(0.4f, 0.8f);
    public float evadeRatio;
    public Target target;

    float range;
    /// <summary>
    /// Sideways rotation for the middle band. Quaternion.identity means none is chosen yet, so one
    /// random side is kept until the bot leaves the band.
    /// </summary>
    Quaternion avoidRotation;

    // --- Properties --- //
    float meleeDistance { get { return range * Random.Range(0.7f, 0.8f); } }
    float randomEvadeAngle { get { return Random.value > 0.5f ? evadeAngle : -evadeAngle; } }
    // --- //
    
    
    // --- Unity Events --- //
    void OnEnable ()
    {
        target = null;
    }
    
    void Start ()
    {
        // Cached once here; FixedUpdate and all the distance bands use this value.
        range = unit.weapon.range;
    }
    
    void FixedUpdate ()
    {
        // Firing needs a live target within range. Otherwise the target is cleared, so the next
        // UpdateBehaviour searches again.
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
            SetTarget(FindEnemy());
        }

        if (forcedBehaviour != null  &&  forcedBehaviour.UpdateBehaviour (deltaTime)) {
            return true;
        }

        if (target != null  &&  target.show) {

            // Посчитать дистанцию
            float distance = Vector3.Distance (unit.position, target.position);
            // Example with range 10 and rate 0.4–0.8: closer than 4, it moves to a point 7–8 from
            // the target on the same line; between 4 and 8, it moves to that point rotated by
            // ±evadeAngle; beyond 8, it heads to 4 ahead of the direction the target faces.
            if (distance < range * attackDistanceRate.min) {
                Vector3 dir = (unit.position - target.position).normalized  *  meleeDistance;
                unit.Move(target.position + dir);
            } else
            if (distance < range * attackDistanceRate.max) {
                Vector3 dir = (unit.position - target.position).normalized  *  meleeDistance;
                if (avoidRotation == Quaternion.identity) {
                    avoidRotation = Quaternion.Euler (Vector3.up * randomEvadeAngle);
                }
                dir = avoidRotation * dir;
                unit.Move(target.position + dir);
            } else {
                // Leaving the middle band clears the rotation, so a new side is drawn next time.
                if (avoidRotation != Quaternion.identity) {
                    avoidRotation = Quaternion.identity;
                }

                unit.Move (target.position + target.forward * (range * attackDistanceRate.min));
            }

            return true;
        }
        // False means there is no visible target to pursue.
        return false;
    }
    
    public override void Remove ()
    {
        unit.ResetWeapon ();
        base.Remove ();
    }
    // --- //
    
    
    //--- Private --- //
    void SetTarget (Target target)
    {
        // The weapon is reset only when a previous target existed, so clearing an empty target
        // leaves the weapon alone.
        if (this.target != null) {
            unit.ResetWeapon ();
        }
        this.target = target;
    }

    Target FindEnemy ()
    {
        Target minTarget = null;
        // Starting at vision means only enemies strictly closer than vision qualify; if there are
        // none, null is returned.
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
