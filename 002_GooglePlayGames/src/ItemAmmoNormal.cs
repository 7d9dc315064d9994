/*
 * Keeps the ammo count in memory and notifies listeners on every assignment.
 */
using UnityEngine;

public class ItemAmmoNormal : ItemAmmo {

    private int cnt;

    public override int count {
        get {
            return cnt;
        }
        set {
            cnt = value;
            OnCountChanged();
        }
    }

}
