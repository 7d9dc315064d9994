/*
 * Base for triggers, giving subclasses such as PlayerTrigger null-checked ways to raise onEnter
 * and onEnded with themselves as the sender.
 */
using System;

public class ScenarioTrigger : AObject
{
    protected void NotifyOnEnter()
    {
        if (onEnter != null)
            onEnter(this);
    }
    protected void NotifyOnEnded()
    {
        if (onEnded != null)
            onEnded(this);
    }
    public event Action<ScenarioTrigger> onEnter;
    public event Action<ScenarioTrigger> onEnded;
}
