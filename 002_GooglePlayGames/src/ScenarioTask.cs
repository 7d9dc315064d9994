/*
 * Base for a scenario step. Init starts the step, UpdateTask is optional per-tick work, and
 * Complete raises onComplete for the owner.
 */
using UnityEngine;
using System;

public abstract class ScenarioTask : MonoBehaviour {

	public event Action<ScenarioTask> onComplete;

	public abstract void Init();

	public virtual void UpdateTask(float deltaTime) { }

    protected virtual void Complete() {
        if (onComplete != null) onComplete(this);
    }

}
