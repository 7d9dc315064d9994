/*
 * Fixed strategy that returns the interval's min, or its max when useMax is set. RangeInt
 * truncates.
 */
using System;
using UnityEngine;

public class NoRandom : PERandom
{
    public bool useMax = false;

    public override float Range(Interval range)
    {
        return useMax ? range.max : range.min;
    }

    public override int RangeInt(Interval range)
    {
        return useMax ? (int)range.max : (int)range.min;
    }
}
