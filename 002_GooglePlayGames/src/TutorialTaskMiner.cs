/*
 * A step for using the special item inside a trigger area. Start hides all child objects and
 * disables the trigger, and Init shows the children again and enables the trigger. While the
 * player is inside the area, any change in the special item's ammo count from its value on entry
 * completes the step, hides the children and resets the screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TutorialTaskMiner : TutorialTask {

    public PlayerTrigger playerTrigger;
    public TutorialScreen screen;

    private bool isInsideTriggerArea;
    private int lastItemAmmoCount;
    private Item item;

    private List<Transform> fakeTargets = new List<Transform>();

    private void Start() {

        playerTrigger.onEnter += OnPlayerTriggerEnter;
        playerTrigger.onEnded += OnPlayerTriggerExit;
        playerTrigger.enabled = false;

        // GetComponentsInChildren includes this object's own transform, which is skipped so that
        // only the children are hidden.
        Transform[] transforms = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform t in transforms) {
            if (t != transform) {
                fakeTargets.Add(t);
                t.gameObject.active = false;
            }
        }

    }

    public override void Init() {

        base.Init();

        item = AmmoController.Find().specialItem;
        foreach (Transform t in fakeTargets) {
            t.gameObject.active = true;
        }
        playerTrigger.enabled = true;

    }

    public override void UpdateTask(float deltaTime) {

        // For example, entering with 3 ammo and firing once to reach 2 completes the step on the
        // next update.
        if (isInsideTriggerArea && item.ammo.count != lastItemAmmoCount) {

            playerTrigger.onEnter -= OnPlayerTriggerEnter;
            playerTrigger.onEnded -= OnPlayerTriggerExit;

            Complete();

            foreach (Transform t in fakeTargets) {
                t.gameObject.active = false;
            }

            if (screen != null) screen.ShowState(TutorialScreen.Type.Default);

        }

    }
    
    private void OnPlayerTriggerEnter(ScenarioTrigger trigger) {
        isInsideTriggerArea = true;
        lastItemAmmoCount = item.ammo.count;
        // The pointer mark is hidden while the player is inside and shown again on exit.
        pointerMark.show = false;
        if (screen != null) screen.ShowState(TutorialScreen.Type.Mine);
    }

    private void OnPlayerTriggerExit(ScenarioTrigger trigger) {
        isInsideTriggerArea = false;
        pointerMark.show = true;
        if (screen != null) screen.ShowState(TutorialScreen.Type.Default);
    }
}
