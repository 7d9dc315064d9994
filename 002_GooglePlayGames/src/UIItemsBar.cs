/*
 * Fills the armory tabs from an item list for PlayerInfo.current, hiding tabs past the list's end;
 * each shown tab takes the item's icon, title, price and level, and its indicator states come from
 * level, purchase and equip status.
 */
using UnityEngine;

public class UIItemsBar : UIToggleSet {

    public void UpdateItems (Item[] items) {

        PlayerInfo playerInfo = PlayerInfo.current;
        
        for (int i = 0; i < tabs.Count; i++) {

            UIToggleCustom tab = tabs[i] as UIToggleCustom;
            UICArmoryItem container = tab.content as UICArmoryItem;

            if (i >= items.Length) {
                tab.show = false;
                continue;
            }

            Item item = items[i];

            bool purchased = item.buy.purchased;
            bool hasLevel = playerInfo.level.value >= item.level;
            bool canPurchase = item.buy.canPurchase;
            
            tab.show = true;
            container.icon = item.preview.icon;
            container.title = item.title;
            container.price = item.buy.price;
            container.level = item.level;
            // Both background indicators show Normal only when the level is reached and the item
            // is bought or can be bought; otherwise they use the Purchased state.
            container.normalStateIndicator.SetState((hasLevel && (canPurchase || purchased)) ? (int) ArmoryItemState.Normal : (int) ArmoryItemState.Purchased);
            container.selectedStateIndicator.SetState((hasLevel && (canPurchase || purchased)) ? (int)ArmoryItemState.Normal : (int)ArmoryItemState.Purchased);
        
            // These checks run in order, so an item above the player's level shows Locked even if
            // it is equipped or bought.
            if (!hasLevel) {
                container.stateIndicator.SetState((int) ArmoryItemState.Locked);
            } else if (item.equipAction.equipped) {
                container.stateIndicator.SetState((int) ArmoryItemState.Equipped);
            } else if (!purchased) {
                container.stateIndicator.SetState((int) ArmoryItemState.Purchased);
            } else {
                container.stateIndicator.SetState((int) ArmoryItemState.Normal);
            }
        }
    }
}
