/*
 * A step that shows the shoot screen and counts changes to the primary weapon's ammo count as
 * shots, completing after shotsGoal of them.
 */
using UnityEngine;

public class TutorialTaskLearnToShoot : TutorialTask {

    public TutorialScreen screen;
    public Animation joystickAnimation;
    public int shotsGoal = 3;

    private int shots;

    public override void Init() {

        base.Init();

        ItemAmmo itemAmmo = AmmoController.Find().primaryItem.ammo;
        if (itemAmmo != null) {
            itemAmmo.onCountChanged += OnItemAmmoChanged;
        }

        joystickAnimation.Play();
        screen.ShowState(TutorialScreen.Type.Shoot);

    }

    private void OnItemAmmoChanged(ItemAmmo ammo) {

        // Any count change counts as a shot, so with the default goal of 3 the step ends on the
        // third change. The hint animation stops after the first change.
        if (++shots >= shotsGoal) {
            ammo.onCountChanged -= OnItemAmmoChanged;
            Complete();
        }

        if (joystickAnimation.isPlaying) {
            joystickAnimation.Stop();
        }

    }

    protected override void Complete() {

        base.Complete();

        screen.ShowState(TutorialScreen.Type.Default);

    }

}
