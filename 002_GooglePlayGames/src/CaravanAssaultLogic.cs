/// <summary>
/// Runs a caravan-assault scenario. After spawning the hero it shows the truck goal and wave total,
/// and it counts waves as the spawn event starts them. On each gated tick it updates the
/// destroyed-truck count, wins once trucksCount trucks are destroyed, and loses when the last wave
/// has started and the enemy limit is zero.
/// </summary>
public class CaravanAssaultLogic : AObject
{
    public const int TICK = 20;
    public SpawnScenarioEvent spawnScenarioEvent;
    public SpawnArea heroSpawnArea;
    public int trucksCount = 5;
    public CaravanStrategy strategy;

    private int waves = -1;
    private int wave;
    private Scenario scenario;
    private CaravanAssaultScenarioView view;
    private Fraction fraction;
    void Start()
    {
        fraction = Fraction.Find(tag);
        scenario = Scenario.Find();
        scenario.StartScenario(heroSpawnArea.GetPoint());
        waves = spawnScenarioEvent.waves.Length;
        view = scenario.GetComponent<CaravanAssaultScenarioView>();
        view.SetGoal(trucksCount, waves);
        spawnScenarioEvent.onWaveStarted += OnWaveStarted;        
    }
    void FixedUpdate()
    {
        if (GetTick(TICK))
        {
            view.UpdateGoal(strategy.trucksDestroyed);
            // Victory is checked first, so reaching the truck goal on the same tick the final wave
            // empties still wins; for example, 5 of 5 trucks after wave 3 of 3.
            if (strategy.trucksDestroyed >= trucksCount)
            {
                scenario.FinishScenario(true);
                enabled = false;
            }
            else if (wave == waves && fraction.enemy.limit == 0)
            {
                scenario.FinishScenario(false);
                enabled = false;
            }
        }
    }
    private void OnWaveStarted(SpawnScenarioEvent spawnScenarioEvent, int waveIndex)
    {
        view.SetWave(++wave);
    }
}
