/*
 * Base for scenario rules. It loads its ScenarioData at start; subclasses set up in the readiness
 * hook, judge progress in UpdateDelegate and call Finish to raise onFinished.
 */
using System;
using UnityEngine;

public abstract class ScenarioDelegate : MonoBehaviour
{
    public ScenarioData scenarioData;
    public Fraction fraction;
    void Start()
    {
        // Subscribing first catches a ready notification raised during LoadData itself.
        scenarioData.onDataReady += OnScenarioDataonDataReady;
        scenarioData.LoadData();
    }
    protected virtual void OnScenarioDataonDataReady(ScenarioData scenarioData)
    {

    }
    public virtual void UpdateDelegate()
    {

    }
    protected void Finish(bool success)
    {
        if (onFinished != null)
            onFinished(this, success);
    }
    public event Action<ScenarioDelegate, bool> onFinished;
}
