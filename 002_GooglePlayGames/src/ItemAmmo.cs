/*
 * Holds an item's ammo count against a cap read from its upgrade. Subclasses decide where count is
 * stored, and those that store it call OnCountChanged so that subscribers hear each change.
 */
using UnityEngine;
using System;

public abstract class ItemAmmo : MonoBehaviour {

    public ItemUpgrade upgrade;
    public event Action<ItemAmmo> onCountChanged;

    public int maxCount {
        get {
            return (int)upgrade.current;
        }
    }

    public virtual int count {
        get;
        set;
    }

    public virtual bool empty {
        get {
            return count == 0;
        }
    }

    public virtual string countText {
        get {
            return count.ToString();
        }
    }

    public bool low {
        get {
            // With maxCount 30, counts 1 to 3 are low (3/30 = 0.1). A count of 1 is low whatever
            // the cap.
            return count == 1 || (float)count / (float)maxCount <= 0.1;
        }
    }

    public bool fullClip {
        get {
            return count == maxCount;
        }
    }

    public void Refill() {
        count = maxCount;
    }

    public void Change(int value) {
        // The sum is clamped to 0..maxCount, so adding 5 to 28 of 30 gives 30.
        count = Mathf.Clamp(count + value, 0, maxCount); 
    }

    protected void OnCountChanged() {
        if (onCountChanged != null) 
            onCountChanged(this);
    }

}
