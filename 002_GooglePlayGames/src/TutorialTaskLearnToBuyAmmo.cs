/*
 * A step that shows the ammo tutorial screen, completes on the first change to the primary
 * weapon's ammo count, and then restores the default screen.
 */
using UnityEngine;

public class TutorialTaskLearnToBuyAmmo : TutorialTask {

    public TutorialScreen screen;

    public override void Init() {

        base.Init();

        AmmoController.Find().primaryItem.ammo.onCountChanged += OnItemAmmoChanged;
        screen.ShowState(TutorialScreen.Type.Ammo);

    }

    private void OnItemAmmoChanged(ItemAmmo ammo) {

        ammo.onCountChanged -= OnItemAmmoChanged;
        Complete();

    }

    protected override void Complete() {

        base.Complete();

        screen.ShowState(TutorialScreen.Type.Default);

    }

}
