/// <summary>
/// Drives a ScenarioDelegate by calling UpdateDelegate on gated ticks until the delegate raises
/// onFinished. Polling then stops, whatever the success value.
/// </summary>
public class Scenario2 : AObject
{
    public const int TICK = 20;
    public HeroSpawner spawner;
    public ScenarioDelegate scenarioDelegate;
    private bool complete = false;
    void Start()
    {
        scenarioDelegate.onFinished += OnScenarioDelegateonFinished;
    }
    private void OnScenarioDelegateonFinished(ScenarioDelegate del, bool success)
    {
        complete = true;
    }
    void FixedUpdate()
    {
        if (!complete && GetTick(TICK))
        {
            scenarioDelegate.UpdateDelegate();
        }
    }
}
