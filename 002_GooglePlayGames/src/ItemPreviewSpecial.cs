/*
 * Previews a special item as its damage upgrade value rounded to the nearest int, for the current
 * level or a given level index.
 */
using UnityEngine;

public class ItemPreviewSpecial : ItemPreview {

    public ItemUse itemUse;

    public override int GetValue()
    {
        return Mathf.RoundToInt(itemUse.dmgUpgrade.current);
    }

    public override int GetValueByIndex(int index)
    {
        return Mathf.RoundToInt(itemUse.dmgUpgrade.GetValueByIndex(index));
    }
}
