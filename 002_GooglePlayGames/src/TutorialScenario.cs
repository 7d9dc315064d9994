/*
 * Runs the tutorial as an ordered queue of ScenarioTask steps. Start copies the configured steps,
 * equips the tutorial machine gun, starts the scenario and begins the first step one second later.
 * Each step's onComplete removes that step and schedules the next one after another second. When
 * the queue is empty the scenario finishes, and its onFinished handler hands out the full item
 * set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TutorialScenario : MonoBehaviour {

    public SpawnArea heroSpawnArea;
    public HeroSpawner spawner;
    public List<ScenarioTask> states;

    public string[] itemNames;

    private Scenario scenario;
    private ScenarioTask currentState;
    private List<ScenarioTask> tutorialStates = new List<ScenarioTask>();

    public event Action<TutorialScenario, ScenarioTask> onStageStart;
    public event Action<TutorialScenario, ScenarioTask> onStageComplete;

    private void Start() {

        scenario = Scenario.Find();

        // The steps are copied so that removing finished steps leaves the inspector list intact.
        tutorialStates.AddRange(states);

        GetTutorialItems();

        if (scenario != null) {
            scenario.StartScenario(heroSpawnArea.GetPoint());
            scenario.onFinished += (a, b) => {
                GetNormalItems();
            };
        }

        Invoke("GetNextState", 1.0f);

    }

    private void FixedUpdate() {
        if (currentState != null) {
            // Only the active step gets per-tick updates. Inside FixedUpdate, Time.deltaTime
            // returns the fixed timestep.
            currentState.UpdateTask(Time.deltaTime);
        }
    }

    private void GetTutorialItems() {

        ShopData shop = ShopData.current;
        PlayerInfo player = PlayerInfo.current;

        Item machinegun = shop.FindItem(player.defaultItems[1]);
        machinegun.Equip();

    }

    private void GetNormalItems() {

        foreach (string itemName in itemNames) {

            Item item = ShopData.current.FindItem(itemName);

            item.buy.purchased = true;
            item.Equip();
            item.ammo.Refill();

        }

    }

    private void OnStateComplete(ScenarioTask state) {
        if (onStageComplete != null) onStageComplete(this, state);
        // Unsubscribing first means a later Complete on this step cannot advance the queue again.
        state.onComplete -= OnStateComplete;
        tutorialStates.Remove(state);
        currentState = null;
        Invoke("GetNextState", 1.0f);
    }

    private void GetNextState() {

        if (tutorialStates.Count > 0) {

            // This is always the head of the list, because finished steps are removed.
            currentState = tutorialStates[0];

            if (onStageStart != null) onStageStart(this, currentState);
            currentState.onComplete += OnStateComplete;
            currentState.Init();

        } else {
            // An empty step list finishes the scenario, if there is one, at once.
            if (scenario != null) scenario.FinishScenario(true);
        }

    }

}
