/*
 * Gives an item's armor as its upgrade's current level, truncated to int.
 */
using UnityEngine;

public class ItemArmor : MonoBehaviour {

    public ItemUpgrade upgrade;

    public int armor {
        get {
            return (int)upgrade.current;
        }
    }

}
