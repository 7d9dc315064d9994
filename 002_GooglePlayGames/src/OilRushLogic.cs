/// <summary>
/// Runs an oil-rush scenario. At start the storage value is passed to the fraction's
/// IncreasePoints. Each gated tick compares storage with the strategy's storage: the scenario is
/// lost once the strategy's value reaches or passes it, and won when waves are finished and the
/// enemy limit is zero. Meanwhile a low-oil effect is shown while points stay under the alarm
/// value.
/// </summary>
public class OilRushLogic : AObject
{
    public const int TICK = 20;
    public SpawnScenarioEvent spawnScenarioEvent;
    public SpawnArea heroSpawnArea;

    public float storage = 5000f;
    public float storageAlarmValue = 1000f;

    public OilRushStrategy strategy;

    bool wavesFinished = false;
    private Scenario scenario;
    private OilRushScenarioView view;
    private Fraction fraction;
    private Effect lowOilEffect;
    void Start()
    {
        int storageInt = (int)storage;
        fraction = Fraction.Find(tag);
        fraction.IncreasePoints(storageInt);
        scenario = Scenario.Find();
        scenario.StartScenario(heroSpawnArea.GetPoint());
        view = scenario.GetComponent<OilRushScenarioView>();
        view.SetPoints(storageInt);

        spawnScenarioEvent.onWavesFinished += OnWavesFinished;
    }

    void FixedUpdate()
    {
        if (GetTick(TICK))
        {
            if (storage > strategy.storage)
            {
                if (wavesFinished && fraction.enemy.limit == 0)
                {
                    scenario.FinishScenario(true);
                    enabled = false;
                }
            }
            else
            {
                scenario.FinishScenario(false);
                enabled = false;
            }



            // This runs even on the tick that finishes the scenario. For example, with an alarm
            // value of 1000, 999 points spawns the effect once, and 1000 or more removes it.
            if (fraction.points < (int)storageAlarmValue)
            {
                if (lowOilEffect == null)
                {
                    lowOilEffect = view.lowOilEffectPrefab.Instantiate(position, rotation);
                }
            }
            else if (lowOilEffect != null)
            {
                lowOilEffect.Remove();
                lowOilEffect = null;
            }

            view.UpdatePoints(fraction.points);
        }
    }
    private void OnWavesFinished(SpawnScenarioEvent spawnScenarioEvent)
    {
        wavesFinished = true;
    }
}
