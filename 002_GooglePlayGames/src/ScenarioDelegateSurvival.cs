/*
 * Ends a survival scenario with success once the last wave has started and the enemy fraction's
 * limit is zero. The wave count comes from the first spawn event found in the loaded data.
 */
using UnityEngine;

public class ScenarioDelegateSurvival : ScenarioDelegate {

    public SurvivalScenarioView view;
    private int wave;
    /// <summary>
    /// This stays -1 until the data is ready, so wave, which starts at 0, cannot match it and
    /// UpdateDelegate cannot finish early.
    /// </summary>
    private int waves = -1;

    protected override void OnScenarioDataonDataReady(ScenarioData scenarioData) {
        foreach (ScenarioEvent e in scenarioData.events) {
            SpawnScenarioEvent spawnEvent = e as SpawnScenarioEvent;
            if (spawnEvent != null) {
                waves = spawnEvent.waves.Length;
                view.SetWaves(waves);
                spawnEvent.onWaveStarted += OnWaveStarted;
                break;
            }
        }
    }

    public override void UpdateDelegate() {
        Debug.Log(string.Format("wave {0}, waves {1}, enemies {2}", wave, waves, fraction.enemy.limit));
        if (wave == waves && fraction.enemy.limit == 0) {
            Finish(true);
        }
    }

    private void OnWaveStarted(SpawnScenarioEvent spawnScenarioEvent, int waveIndex) {
        view.SetWave(++wave);
    }

}
