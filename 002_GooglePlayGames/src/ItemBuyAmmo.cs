/*
 * Sells an ammo refill. The price comes from the inspector fields, and Do charges the current
 * player and fills the sibling ItemAmmo only when the payment succeeds.
 */
using UnityEngine;

public class ItemBuyAmmo : MonoBehaviour {

    public Money.Type moneyType;
    public int moneyCount;

    private ItemAmmo ammoSource;
    private PlayerInfo playerInfoSource;

    public Money price {
        get {
            return new Money(moneyType, moneyCount);
        }
        set {
            moneyType = value.type;
            moneyCount = value.count;
        }
    }

    public ItemAmmo ammo {
        get {
            if (ammoSource == null) {
                // The component is looked up on first use and then reused.
                ammoSource = GetComponent<ItemAmmo>();
            }
            return ammoSource;
        }
    }

    public PlayerInfo playerInfo {
        get {
            if (playerInfoSource == null) {
                playerInfoSource = PlayerInfo.current;
            }
            return playerInfoSource;
        }
    }

    public bool canPurchase {
        get {
            return playerInfo.CanPurchase(price);
        }
    }

    public void Do() {
        if (playerInfo.Payment(price, Operation.ItemAmmo)) {
            // Refill sets the count to the cap whatever it was before, so a partly full clip costs
            // the same as an empty one.
            ammo.Refill();
        }
    }

}
