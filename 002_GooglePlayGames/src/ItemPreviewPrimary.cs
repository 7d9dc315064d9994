/*
 * Previews a primary weapon as damage times rate of fire times 2, rounded: damage 5 and rate 1.5
 * give 15, for the current level or any level index.
 */
using UnityEngine;

public class ItemPreviewPrimary : ItemPreview {

    public ItemUsePrimary itemUse;

    public override int GetValue()
    {
        return Mathf.RoundToInt(itemUse.dmgUpgrade.current * itemUse.rofUpgrade.current * 2);
    }

    public override int GetValueByIndex(int index)
    {
        return Mathf.RoundToInt(itemUse.dmgUpgrade.GetValueByIndex(index) * itemUse.rofUpgrade.GetValueByIndex(index) * 2);
    }
}
