/*
 * A step that replaces each placeholder transform with a live target from the prefab at the same
 * position and rotation, then hides the placeholder. It completes when every live target is
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialTaskDestroyTargets : TutorialTask {

    public Target realTargetPrefab;
    public List<Transform> fakeTargets = new List<Transform>();

    private List<Target> realTargets;

    private void OnTargetDestroyed(Target target) {
        target.onDestroyed -= OnTargetDestroyed;
        realTargets.Remove(target);
        // An empty placeholder list never completes, because no target is ever destroyed.
        if (realTargets.Count == 0) {
            Complete();
        }
    }

    public override void Init() {

        base.Init();

        realTargets = new List<Target>();

        foreach (Transform fakeTarget in fakeTargets) {
            Target realTarget = (Target)Instantiate(realTargetPrefab);
            realTarget.position = fakeTarget.position;
            realTarget.rotation = fakeTarget.rotation;
            realTarget.onDestroyed += OnTargetDestroyed;
            realTargets.Add(realTarget);
            fakeTarget.gameObject.SetActiveRecursively(false);
        }

    }

}
