/*
 * A step that empties the primary weapon's ammo and, if the player has a unit, applies an injury
 * of 0.5, then completes at once.
 */
using UnityEngine;

public class TutorialTaskDamagePlayer : TutorialTask {

    public override void Init() {

        base.Init();

        AmmoController.Find().primaryItem.ammo.count = 0;

        Unit unit = Player.current.unit;

        if (unit != null) {
            unit.armor.SetInjury(0.5f);
        }

        Complete();

    }

}
