/*
 * Contract for buying an item: its price, whether it is owned, whether it is affordable, and the
 * purchase action.
 */
using UnityEngine;

public abstract class ItemBuy : MonoBehaviour {

    public abstract Money price {
        get;
        set;
    }

    public abstract bool purchased {
        get;
        set;
    }

    public abstract bool canPurchase {
        get;
    }

    public abstract void Do(Item item);

}
