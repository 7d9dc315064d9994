/*
 * A step that starts both fence rotations, deactivates the wall and completes at once. The
 * ContextMenu entry lets the step be run from the inspector.
 */
using UnityEngine;

public class TutorialTaskOpenGates : TutorialTask {

    public RotateAnimation fence0;
    public RotateAnimation fence1;
    public GameObject wall;

    [ContextMenu("Open")]
    public override void Init() {

        base.Init();

        fence0.enabled = fence1.enabled = true;
        wall.SetActiveRecursively(false);

        Complete();

    }

}
