/*
 * Uniform strategy using Unity's Random. RangeInt truncates both bounds and excludes max, so 1.9
 * to 4.2 yields 1, 2 or 3.
 */
using System;
using UnityEngine;

public class SimpleRandom : PERandom
{
    public override float Range(Interval range)
    {
        return UnityEngine.Random.Range(range.min, range.max);
    }

    public override int RangeInt(Interval range)
    {
        return UnityEngine.Random.Range((int)range.min, (int)range.max);
    }
}
