/*
 * Runs a survival scenario. Start hooks the spawn event's wave callbacks, sets up the wave readout
 * and starts the scenario at a spawn point. After all waves are done, the scenario finishes with
 * success once the fraction's limit is zero or when no fraction was found.
 */
using UnityEngine;

public class SurvivalLogic : MonoBehaviour {

	public SpawnScenarioEvent spawnScenarioEvent;
	public SpawnArea heroSpawnArea;


	private bool wavesFinished;
	private Scenario scenario;
	private SurvivalScenarioView view;
	private Fraction fraction;

	private void Start() {

		spawnScenarioEvent.onWaveStarted += OnWaveStarted;
		spawnScenarioEvent.onWavesFinished += OnWavesFinished;

		fraction = Fraction.Find(tag);

		scenario = Scenario.Find();

		if (scenario != null) {

			view = scenario.GetComponent<SurvivalScenarioView>();
			int wavesCount = spawnScenarioEvent.waves.Length;
			view.SetWaves(wavesCount);
			scenario.StartScenario(heroSpawnArea.GetPoint());

		}

	}

	private void FixedUpdate() {
		if (wavesFinished) {
			if (fraction == null || fraction.limit == 0) {
				scenario.FinishScenario(true);
				enabled = false;
			}
		}
	}

	private void OnWavesFinished(SpawnScenarioEvent spawnScenarioEvent) {
		wavesFinished = true;
	}

	private void OnWaveStarted(SpawnScenarioEvent spawnScenarioEvent, int waveIndex) {
		// Wave indexes start at 0, so the first wave shows as 1.
		view.SetWave(waveIndex + 1);
	}

}
