/*
 * Shows the details of one item. These are a preview object instantiated under previewTransform,
 * the title and level, its stat value compared with the equipped item of the same type, and one
 * slot per sub-item property. Init sets the item and rebuilds everything, while UpdateInfo alone
 * refreshes the text after a buy, equip or upgrade. The preview object is destroyed when the view
 * disappears and rebuilt when it appears.
 */
using UnityEngine;

public class ArmoryItem : UIScreenElement
{
    public UIText titleText;
    public UIText levelText;
    public UIText leftText;
    public UIText rightText;
    public UIAnimation upgradeAnimation;

    public UIContainer[] properties;

    public Transform previewTransform;
    private GameObject previewObject;

    private Item item;

    private PlayerInfo playerInfo;
    private ShopData shopData;

    void Start()
    {
        playerInfo = PlayerInfo.current;
        shopData = ShopData.current;
    }

    public void Init(Item item)
    {
        this.item = item;

        UpdatePreview();
        UpdateInfo();
    }

    private void UpdatePreview()
    {
        // An item without a preview returns here, so whatever preview object is already shown
        // stays in place.
        if (item.preview == null) return;

        // The previous preview is destroyed first, so only one preview object sits under
        // previewTransform.
        if (previewObject != null) Close();

        previewObject = (GameObject)Instantiate(item.preview.prefab, previewTransform.position, previewTransform.rotation);
        previewObject.transform.parent = previewTransform;
        item.preview.Init(item.equipAction.itemType, previewObject);
    }

    public void UpdateInfo()
    {
        Item equipped = shopData.FindItem(playerInfo.GetEquippedItemByType(item.equipAction.itemType));
        titleText.text = item.title;
        // Levels are stored from zero, so stored level 0 is displayed as 1.
        levelText.text = string.Format("{0}: {1}", LocalizationManager.GetCommonDataByKey("level_text").title, item.upgrades.level + 1);

        // An item without a preview has no stat: its line is left empty and no difference is shown.
        int selectedValue = item.preview != null ? item.preview.GetValue() : 0;
        leftText.text = item.preview != null ? string.Format("{0}: {1}", LocalizationManager.GetCommonDataByKey(item.preview.info).title, selectedValue) : string.Empty;

        int equippedValue = equipped.preview != null ? equipped.preview.GetValue() : 0;
        // Example: a selected value of 12 against an equipped 9 gives diff 3, shown in green as
        // (+3); 7 against 9 gives diff -2, shown in red as (-2).
        int diff = selectedValue - equippedValue;
        if (diff == 0 || item.preview == null)
        {
            rightText.show = false;
        }
        else if (diff > 0)
        {
            rightText.show = true;
            rightText.text = string.Format("(+{0})", diff);
            rightText.color = Game.GreenColor;
        }
        else if (diff < 0)
        {
            rightText.show = true;
            rightText.text = string.Format("({0})", diff);
            rightText.color = Game.RedColor;
        }

        for (int i = 0; i < properties.Length; i++)
        {
            // Slots beyond the item's sub-item count are hidden. A null sub-item keeps its slot
            // visible with the previous title and value.
            if (i >= item.subItems.Length)
            {
                properties[i].show = false;
                continue;
            }

            UICItemProperty property = properties[i].GetComponent<UICItemProperty>();
            Item subItem = item.subItems[i];
            if (subItem != null)
            {
                ItemProperty subItemProperty = subItem.GetComponent<ItemProperty>();
                property.title = LocalizationManager.GetCommonDataByKey(subItem.upgrade.keyText).title;
                property.value = subItemProperty.value;
            }
            properties[i].show = true;
        }
    }

    /// <summary>
    /// DestroyImmediate removes the preview at once rather than at the end of the frame, so it is
    /// gone before a new preview is instantiated.
    /// </summary>
    public void Close()
    {
        DestroyImmediate(previewObject);
    }

    public override void ViewDidAppear()
    {
        UpdatePreview();
        UpdateInfo();
    }

    public override void ViewDidDisappear()
    {
        Close();
    }
}
