/*
 * Previews an armor piece: its value is the armor's upgrade value rounded to an int, and Init
 * dresses a preview robot with this piece plus the player's other equipped armor.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemPreviewArmor : ItemPreview {

    public ItemArmor itemArmor;

    public override int GetValue()
    {
        // Mathf.RoundToInt rounds halves to even, so 12.5 gives 12.
        return Mathf.RoundToInt(itemArmor.upgrade.current);
    }

    public override int GetValueByIndex(int index)
    {
        return Mathf.RoundToInt(itemArmor.upgrade.GetValueByIndex(index));
    }

    public override void Init(ItemType itemType, GameObject previewObject)
    {
        PlayerInfo pi = PlayerInfo.current;
        List<string> items = new List<string>();
        
        RobotSkin robotSkin = previewObject.GetComponentInChildren<RobotSkin>();

        // The list order head, body, arms, legs is fixed; only the slot matching itemType takes
        // this item's name, the others keep what is equipped.
        items.Add(itemType == ItemType.HeadArmor ? name : pi.GetEquippedItemByType(ItemType.HeadArmor));
        items.Add(itemType == ItemType.BodyArmor ? name : pi.GetEquippedItemByType(ItemType.BodyArmor));
        items.Add(itemType == ItemType.ArmsArmor ? name : pi.GetEquippedItemByType(ItemType.ArmsArmor));
        items.Add(itemType == ItemType.LegsArmor ? name : pi.GetEquippedItemByType(ItemType.LegsArmor));

        robotSkin.SwitchSkin(items);
    }
}
