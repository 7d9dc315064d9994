/*
 * One upgrade row shown on its own layer. Init stores the item, and pressing the buy button raises
 * onUpgradeButtonClicked with that item.
 */
using System;
using UnityEngine;

public class ArmoryItemUpgrade : MonoBehaviour
{
    public UILayer layer;
    public UIText titleText;
    public UIIndicator levelIndicator;

    public UIButtonCustom buyButton;
    public UICTextView lockedView;
    public UIText maxLevelText;

    private Item item;

    public event Action<ArmoryItemUpgrade,Item> onUpgradeButtonClicked;

    /// <summary>
    /// Visibility is delegated to layer.
    /// </summary>
    public bool show
    {
        get { return layer.show; }
        set { layer.show = value; }
    }

    void Start()
    {
        buyButton.onClicked += OnBuyButtonClicked;
    }

    private void OnBuyButtonClicked(UIButton button)
    {
        if (onUpgradeButtonClicked != null)
        {
            // item is null until Init runs, so a press before then reports null.
            onUpgradeButtonClicked(this, item);
        }
    }

    public void Init(Item item)
    {
        this.item = item;

        UpdateInfo();
    }

    public void UpdateInfo()
    {
        
    }
}
