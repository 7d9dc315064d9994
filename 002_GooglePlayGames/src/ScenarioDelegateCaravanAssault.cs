/*
 * Caravan-assault rules run through ScenarioDelegate. The first SpawnScenarioEvent in the scenario
 * data sets the wave total and starts wave counting. Each update reports destroyed trucks,
 * succeeding at trucksCount and failing once every wave has started with no enemies left.
 */
using UnityEngine;

public class ScenarioDelegateCaravanAssault : ScenarioDelegate
{
    public int trucksCount = 5;
    public CaravanAssaultScenarioView view;
    public CaravanStrategy strategy;

    /// <summary>
    /// Stays -1 if no spawn event is found; wave only counts up from 0, so the failure branch then
    /// never fires.
    /// </summary>
    private int waves = -1;
    private int wave;
    protected override void OnScenarioDataonDataReady(ScenarioData scenarioData)
    {
        foreach (ScenarioEvent ev in scenarioData.events)
        {
            SpawnScenarioEvent spawnEvent = ev as SpawnScenarioEvent;
            if (spawnEvent != null)
            {
                waves = spawnEvent.waves.Length;
                view.SetGoal(trucksCount, waves);
                spawnEvent.onWaveStarted += OnWaveStarted;
                return;
            }
        }
    }
    public override void UpdateDelegate()
    {
        Debug.Log(string.Format("trucksCount {0}, strategy.trucksDestroyed {1}, enemies {2}", trucksCount, strategy.trucksDestroyed, fraction.enemy.limit));
        view.UpdateGoal(strategy.trucksDestroyed);
        if (strategy.trucksDestroyed >= trucksCount)
        {
            Finish(true);
        }
        else if (wave == waves && fraction.enemy.limit == 0)
        {
            Finish(false);
        }
    }
    private void OnWaveStarted(SpawnScenarioEvent spawnScenarioEvent, int waveIndex)
    {
        view.SetWave(++wave);
    }
}
