/*
 * Ammo that never runs out: count is fixed at -1, the ammo is never empty, and it is shown as a
 * dash.
 */
using UnityEngine;

public class ItemAmmoInfinite : ItemAmmo {    

    public override int count {
        get {
            return -1;
        }
    }

    public override bool empty {
        get {
            return false;
        }
    }

    public override string countText {
        get {
            return "-";
        }
    }

}
