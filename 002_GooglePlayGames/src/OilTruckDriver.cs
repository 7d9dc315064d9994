/*
 * On each GetTick(DELAY) tick, runs the default behaviour with Time.deltaTime scaled by DELAY.
 * GetDestinationPoint returns a refuel or escape point from the OilRushStrategy. Each point is
 * chosen once, offset 4 units in a random horizontal direction and cached. The cache is cleared
 * when the truck switches phase, so the next visit chooses a new point.
 */
using UnityEngine;
using System.Collections.Generic;

public class OilTruckDriver : BotBehaviourDelegate
{
    protected const int DELAY = 5;

    public Unit unit;
    public OilRushStrategy strategy;
    public BotBehaviour  defaultBehaviour;

    Vector3 refuelPointCache;
    Vector3 escapePointCache;

    public Truck truck { get { return GetUnit () as Truck; } }

    public Fraction fraction { get { return strategy.fraction; } }
    Vector3 refuelPoint { get { 
            // Vector3.zero marks an empty cache, so the point is computed on its first read.
            if (refuelPointCache == Vector3.zero) {
                Vector2 offset = Random.insideUnitCircle;
                Vector3 point = strategy.GetRefuelPoint (unit.position);
                // Normalizing puts the point exactly 4 away horizontally: an offset of (0.3,0.4)
                // becomes (0.6,0,0.8)*4 = (2.4,0,3.2).
                refuelPointCache = point + new Vector3 (offset.x, 0, offset.y).normalized * 4;
            }
            return refuelPointCache;
        }
    }
    Vector3 escapePoint { get { 
            if (escapePointCache == Vector3.zero) {
                Vector2 offset = Random.insideUnitCircle;
                Vector3 point = strategy.GetEscapePoint (unit.position);
                escapePointCache = point + new Vector3 (offset.x, 0, offset.y).normalized * 4;
            }
            return escapePointCache;
        }
    }


    // --- Unity Events --- //
    void FixedUpdate ()
    {
        if (GetTick (DELAY)) {
            defaultBehaviour.UpdateBehaviour (Time.deltaTime * DELAY);
        }
    }
    // --- //


    // --- Private --- //
    public void Init (Unit unit, OilRushStrategy strategy)
    {
        this.unit     = unit;
        this.strategy = strategy;
    }

    // --//


    // --- Public --- //
    public override Unit GetUnit ()
    {
        return unit;
    }
    
    public override List<Target>    GetEnemes ()
    {
        return null;
    }
    
    public override Vector3    GetDestinationPoint ()
    {
        Vector3 point = Vector3.zero;
        // The escape phase applies once the truck is refuelled or the enemy has no points left.
        // This matches the branch in BotOilTruckBehaviour, so the returned point fits what the
        // behaviour is doing.
        if (truck.refuled || (strategy != null && fraction.enemy.points <= 0)) {
            refuelPointCache = Vector3.zero;
            point = strategy != null ? escapePoint : unit.position;
        } else {
            escapePointCache = Vector3.zero;
            point = strategy != null ? refuelPoint : unit.position;
        }
        return point;
    }

    // --//
}
