/*
 * Follows the player's unit when it is the nearest enemy within vision, rechecking each time DELAY
 * of accumulated deltaTime has passed. It moves only while the player is within viewAngle of the
 * unit's forward, within range and farther than stoppingDistance; otherwise it drops the target.
 * Between rechecks it returns whether a target is held.
 */
using System.Collections.Generic;
using UnityEngine;


/*
Ищет игрока
*/
[RequireComponent(typeof(Unit))]
public class BotTraktorFollowBehaviour: BotBehaviour
{
    const float DELAY = 0.5f;

    public float vision = 5; // FindEnemy
    public float stoppingDistance = 0.1f;
    public float range = 15; // Attack
    public float viewAngle = 40;
    Unit playerUnit;
    Target target;
    float timer = 0f;


    // --- Unity Events --- //
    void OnEnable ()
    {
        // Cached when enabled; the follow branch compares the target with this unit by reference.
        playerUnit = Player.current.unit;
    }

    public override bool UpdateBehaviour(float deltaTime)
    {
        if (forcedBehaviour == null || !forcedBehaviour.UpdateBehaviour(deltaTime)) {
            if ((timer-=deltaTime) <= 0f) {
                timer = DELAY;

                if (target == null) {
                    target = FindEnemy ();
                } else if (!target.alive) {
                    target = null;
                }

                if (target == playerUnit) {
                    Vector3 point = target.position;
                    if (point.IsDistanceHigh(unit.position, stoppingDistance) && TargetIsInVisibleRange()) {
                        unit.Move (point);
                        return true;
                    } else {
                        target = null;
                    }
                } else {
                    // A target that is not the player is kept but not followed, and returning true
                    // still claims control.
                    return target != null;
                }
            } else {
                return target != null;
            }
        }
        return false;
    }

    bool TargetIsInVisibleRange()
    {
        // Example with viewAngle 40 and range 15: an enemy 10 away at 30° off forward passes, but
        // at 50° it fails.
        return target && Vector3.Angle(unit.forward, target.position-unit.position) < viewAngle && target.position.IsDistanceLow(unit.position, range);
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
