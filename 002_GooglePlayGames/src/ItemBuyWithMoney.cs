/*
 * Buys an item for a price set in the inspector and keeps ownership in PlayerPrefs, keyed by the
 * object name, so it lasts across sessions. Affordability and payment go through the current
 * player.
 */
using UnityEngine;

public class ItemBuyWithMoney : ItemBuy {

    public Money.Type moneyType;
    public int moneyCount;

    private PlayerInfo playerInfoSource;

    public override Money price {
        get {
            return new Money(moneyType, moneyCount);
        }
        set {
            moneyType = value.type;
            moneyCount = value.count;
        }
    }

    private string purchasedKey {
        get {
            // Objects with the same name share one purchased flag.
            return string.Format("{0}.purchased", name);
        }
    }

    public override bool purchased {
        get {
            return PlayerPrefs.GetInt(purchasedKey, 0) > 0;
        }
        set {
            PlayerPrefs.SetInt(purchasedKey, value ? 1 : 0);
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

    public override bool canPurchase {
        get {
            return playerInfo.CanPurchase(price);
        }
    }

    public override void Do(Item item) {
        // The payment result is stored directly, so a failed payment writes false.
        purchased = playerInfo.Payment(item);
    }

}
