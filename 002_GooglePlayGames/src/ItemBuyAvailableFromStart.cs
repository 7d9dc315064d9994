/*
 * Purchase rules for items owned from the start. They are free, always purchased and never
 * purchasable, and their setters and Do do nothing.
 */
using UnityEngine;

public class ItemBuyAvailableFromStart : ItemBuy {

    public override Money price {
        get {
            return new Money(Money.Type.Cash, 0);
        }
        set {
            ;
        }
    }

    public override bool purchased {
        get {
            return true;
        }
        set {
            ;
        }
    }

    public override bool canPurchase {
        get {
            return false;
        }
    }

    public override void Do(Item item) {
        ;
    }

}
