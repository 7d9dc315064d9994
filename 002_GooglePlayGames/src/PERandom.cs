/*
 * Pluggable strategy for picking a float or an int from an Interval.
 */
using System;
using UnityEngine;

public abstract class PERandom : MonoBehaviour
{
    public abstract float Range(Interval range);

    public abstract int RangeInt(Interval range);
}
