/*
 * Abstract source that a bot behaviour queries for its unit, its candidate enemies and where to
 * move.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class BotBehaviourDelegate : AObject
{
    public abstract Unit GetUnit ();
    public abstract List<Target> GetEnemes ();
    public abstract Vector3 GetDestinationPoint ();
}
