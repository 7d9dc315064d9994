/*
 * For each new unit, adds up the armor values of the equipped head, body, arms and legs items. It
 * sets the unit's armor health to that total, resets the injury, and passes the item names in that
 * order to a RobotView.
 */
using System.Collections.Generic;
using UnityEngine;

public class RobotConfigurator : PlayerListener
{
    public override void OnUnitSet(Unit unit)
    {
        if (unit == null) return;

        PlayerInfo playerInfo = PlayerInfo.current;
        ShopData shopData = ShopData.current;
        int armor = 0;
        List<string> namesList = new List<string>();

        this.SetArmor(ref armor, namesList, playerInfo, shopData, ItemType.HeadArmor);
        this.SetArmor(ref armor, namesList, playerInfo, shopData, ItemType.BodyArmor);
        this.SetArmor(ref armor, namesList, playerInfo, shopData, ItemType.ArmsArmor);
        this.SetArmor(ref armor, namesList, playerInfo, shopData, ItemType.LegsArmor);

        unit.armor.health = armor;
        unit.armor.ResetInjury();

        RobotView view = unit.view as RobotView;

        if (view != null)
        {
            view.Init(namesList);
        }
    }

    /// <summary>
    /// Adds this slot's ItemArmor.armor to the running total and appends the item's name. For
    /// example, 20, 40, 15 and 25 give an armor health of 100.
    /// </summary>
    private void SetArmor(ref int armor, List<string> namesList, PlayerInfo playerInfo, ShopData shopData, ItemType type)
    {
        Item item = shopData.FindItem(playerInfo.GetEquippedItemByType(type));
        ItemArmor itemArmor = item.GetComponent<ItemArmor>();
        armor += itemArmor.armor;
        namesList.Add(item.name);
    }
}
