/*
 * Keeps the ammo count in PlayerPrefs under "<object name>.ammo", so it lasts between sessions. A
 * count that was never saved reads as full.
 */
using UnityEngine;

public class ItemAmmoConsumable : ItemAmmo {

    private string ammoKey {
        get {
            return string.Format("{0}.ammo", name);
        }
    }

    public override int count {
        get {
            return PlayerPrefs.GetInt(ammoKey, maxCount);
        }
        set {
            PlayerPrefs.SetInt(ammoKey, value);
            OnCountChanged();
        }
    }

}
