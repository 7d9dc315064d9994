/*
 * A step that enables a player trigger on Init and completes the first time the player enters it.
 * The trigger stays disabled from Start until Init, and Init also shows the pointer mark's arrow.
 */
using UnityEngine;

public class TutorialTaskMoveToPoint : TutorialTask {

    public PlayerTrigger playerTrigger;

    private void Start() {
        playerTrigger.enabled = false;
        playerTrigger.onEnter += OnPlayerTriggerEnter;
    }

    private void OnPlayerTriggerEnter(ScenarioTrigger trigger) {
        playerTrigger.onEnter -= OnPlayerTriggerEnter;
        Complete();
    }

    public override void Init() {
        base.Init();
        playerTrigger.enabled = true;
        pointerMark.arrow.show = true;
    }

}
