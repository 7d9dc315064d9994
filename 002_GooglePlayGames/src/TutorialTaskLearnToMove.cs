/*
 * A step that shows the move screen and the joystick hint, adds up the distance the player's unit
 * travels each tick, and completes once the total reaches distanceGoal.
 */
using UnityEngine;

public class TutorialTaskLearnToMove : TutorialTask {

    public TutorialScreen screen;
    public Animation joystickAnimation;
    public float distanceGoal = 5.0f;

    private Unit unit;
    private Vector3 lastPosition;
    private float distance;

    public override void Init() {

        base.Init();

        unit = Player.current.unit;
        lastPosition = unit.position;
        distance = 0;

        joystickAnimation.Play();
        screen.ShowState(TutorialScreen.Type.Move);

    }

    public override void UpdateTask(float deltaTime) {

        if (unit == null) return;

        if (lastPosition == unit.position) {
            return;
        }

        distance += Vector3.Distance(lastPosition, unit.position);

        // This measures path length, not displacement, so walking 3 out and 3 back passes the
        // default goal of 5.
        if (distance >= distanceGoal) {
            Complete();
        }

        lastPosition = unit.position;
        if (joystickAnimation.isPlaying) {
            // The hint animation stops at the first movement.
            joystickAnimation.Stop();
        }

    }

    protected override void Complete() {

        base.Complete();

        screen.ShowState(TutorialScreen.Type.Default);

    }

}
