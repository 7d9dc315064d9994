/*
 * Reports tutorial stage starts and completions to Metrics, subscribing in Start. Each stage is
 * identified by its position in the scenario's states list, or by -1 when the list does not
 * contain it.
 */
using UnityEngine;

public class TutorialLog : MonoBehaviour {
	public TutorialScenario tutorialScenario;

	void Start () {
		tutorialScenario.onStageStart += OnStageStart;
		tutorialScenario.onStageComplete += OnStageComplete;
	}
	
	void OnStageStart(TutorialScenario tutorialScenario, ScenarioTask stage) {
		int stageIndex = tutorialScenario.states.IndexOf(stage);
		Metrics.TutorialStageStarted(stageIndex);
	}
	
	void OnStageComplete(TutorialScenario tutorialScenario, ScenarioTask stage) {
		int stageIndex = tutorialScenario.states.IndexOf(stage);
		Metrics.TutorialStageEnded(stageIndex);
	}
}
