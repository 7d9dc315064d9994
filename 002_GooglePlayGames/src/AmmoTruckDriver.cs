/*
 * Drives a caravan truck bot. On each GetTick(DELAY) tick it runs the default behaviour with
 * Time.deltaTime scaled by DELAY. Whenever that behaviour returns false, the truck advances to the
 * next strategy point; after the last point it plays the escape effect and removes the unit.
 * GetDestinationPoint gives the current point to the behaviour.
 */
using UnityEngine;
using System.Collections.Generic;

public class AmmoTruckDriver : BotBehaviourDelegate
{
    protected const int DELAY = 5;

    public Unit unit;
    public CaravanStrategy strategy;
    public BotBehaviour  defaultBehaviour;
    public Effect escapeSoundEffect;

    /// <summary>
    /// Index into strategy.points, set to 0 by ResetParams. It stays within bounds because it only
    /// advances while below Length-1.
    /// </summary>
    int pointIndex;


    // --- Unity Events --- //
    void FixedUpdate ()
    {
        if (GetTick (DELAY)) {
            bool result = defaultBehaviour.UpdateBehaviour (Time.deltaTime * DELAY);
            if (!result) {
                if (pointIndex < strategy.points.Length-1) {
                    pointIndex+=1;
                } else {
                    escapeSoundEffect.Instantiate();
                    unit.Remove ();
                }
            }
        }
    }
    // --- //


    // --- Private --- //
    public void Init (Unit unit, CaravanStrategy strategy)
    {
        this.unit     = unit;
        this.strategy = strategy;
    }

    // --//


    // --- Public --- //
    public void ResetParams ()
    {
        pointIndex = 0;
    }
    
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
        return strategy != null ? strategy.points[pointIndex].position : unit.position;
    }

    // --//
}
