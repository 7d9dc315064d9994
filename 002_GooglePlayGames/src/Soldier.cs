/*
 * Runs its default behaviour on each GetTick(DELAY) tick and passes enemy and destination queries
 * on to its Commander.
 */
using System.Collections.Generic;
using UnityEngine;

public class Soldier : BotBehaviourDelegate
{
    protected const int DELAY = 5;

    public Unit unit;
    public Commander commander;
    public BotBehaviour  defaultBehaviour;

    protected Fraction fraction { get { return commander.fraction; } }


    // --- Unity Events --- //
    void FixedUpdate ()
    {
        if (GetTick (DELAY)) {
            defaultBehaviour.UpdateBehaviour (Time.deltaTime * DELAY);
        }
    }
    // --- //


    // --- Private --- //
    public void Init (Unit unit, Commander commander)
    {
        this.unit      = unit;
        this.commander = commander;
    }

    void Remove ()
    {
        defaultBehaviour.Remove();
        Destroy (this);
    }
    // --//


    // --- Public --- //
    public override Unit GetUnit ()
    {
        return unit;
    }
    
    public override List<Target>    GetEnemes ()
    {
        // Without a commander it returns an empty list, so enemy searches find nothing, and the
        // destination falls back to the unit's own position.
        return commander != null ? commander.GetEnemies () : new List<Target> ();
    }
    
    public override Vector3    GetDestinationPoint ()
    {
        return commander != null ? commander.GetAttackPoint (unit.position) : unit.position;
    }

    // --//
}
