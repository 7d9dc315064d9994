/*
 * A step that marks each listed item purchased, equips it and fills its ammo, then completes
 * straight away.
 */
using UnityEngine;

public class TutorialTaskComplete : TutorialTask {

    public string[] itemNames;

    public override void Init() {

        base.Init();

        foreach (string itemName in itemNames) {

            Item item = ShopData.current.FindItem(itemName);

            item.buy.purchased = true;
            item.Equip();
            item.ammo.Refill();

        }

        Complete();

    }

}
