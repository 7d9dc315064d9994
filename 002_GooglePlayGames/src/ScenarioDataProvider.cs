/*
 * Abstract source of scenario event data. Subclasses expose events by index and count and call
 * NotifyOnDataReady once parsing succeeds.
 */
using System;
using UnityEngine;

public abstract class ScenarioDataProvider : MonoBehaviour
{
    public abstract object GetEventData(int index);
    public abstract int GetEventDataCount();
    protected void NotifyOnDataReady()
    {
        if (onDataReady != null)
            onDataReady(this);
    }
    public event Action<ScenarioDataProvider> onDataReady;
}
