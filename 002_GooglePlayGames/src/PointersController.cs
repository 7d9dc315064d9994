/*
 * Keeps the PointerMarks and updates each one in LateUpdate. The static AddMark and RemoveMark go
 * through the instance set in Awake, so they work only after that Awake has run. Each pointer is
 * set up with the unit's transform when it is added and whenever a new unit arrives. A null unit
 * leaves the pointers on the old transform.
 */
using System.Collections.Generic;
using UnityEngine;

public class PointersController : PlayerListener
{
    private Unit unit;
    private static PointersController instance;

    private List<PointerMark> pointers = new List<PointerMark>();

    public PointersController()
    {
        
    }

    private void Awake()
    {
        // The last PointersController to wake becomes the shared instance.
        instance = this;
    }

    public override void OnUnitSet(Unit unit)
    {
        if (unit == null) return;

        this.unit = unit;

        foreach (PointerMark pointer in this.pointers)
        {
            pointer.Setup(unit.transform);
        }
    }

    private void LateUpdate()
    {
        for (int i = 0; i < this.pointers.Count; i++)
        {
            PointerMark mark = this.pointers[i];

            mark.UpdatePointer();
        }
    }

    public static void AddMark(PointerMark pointer)
    {
        instance.pointers.Add(pointer);

        if (instance.unit != null)
        {
            pointer.Setup(instance.unit.transform);
        }
    }

    public static void RemoveMark(PointerMark pointer)
    {
        instance.pointers.Remove(pointer);
    }
}
