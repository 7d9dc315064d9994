/*
 * Confirms a one-level upgrade of an item. It shows the stat before and after, along with the next
 * level's price. On buy it either upgrades and goes back, or opens the cash shop. Init must be
 * called before the screen is shown, because ViewDidAppear reads the item to fill the views.
 */
using System;
using UnityEngine;

public class ArmoryUpgradeScreen : UIScreenElement
{
    public ArmoryItem armoryItem;
    public UIButton buyButton;
    public UIButton cancelButton;
    public UICItemUpgrade beforeView;
    public UICItemUpgrade afterView;
    public UICMoney upgradePrice;

    public Effect normalEffect;
    public Effect buyEffect;

    private Item item;

    /// <summary>
    /// The event is static, so listeners subscribe without a reference to this screen.
    /// </summary>
    public static event Action<Item> onItemUpgraded;

    void Start()
    {
        cancelButton.onClicked += a => screen.Back();
        buyButton.onClicked += OnBuyButtonClicked;
        afterView.rightText.color = Game.GreenColor;
    }

    private void OnBuyButtonClicked(UIButton button)
    {
        // When Upgrade returns false, the cash shop opens for the currency of the next upgrade
        // price.
        if (item.Upgrade())
        {
            UpdateInfo();
            // The armory detail panel is refreshed and animated before going back, so it already
            // shows the new level.
            armoryItem.UpdateInfo();
            armoryItem.upgradeAnimation.Play();
            if (onItemUpgraded != null) onItemUpgraded(item);
            screen.Back();
            PlayEffect(buyEffect);
        }
        else
        {
            CashShopScreen.Show(item.upgrades.next.type);
            PlayEffect(normalEffect);
        }
    }

    public void Init(Item item)
    {
        this.item = item;
    }

    private void UpdateInfo()
    {
        upgradePrice.price = item.upgrades.next;

        int level = item.upgrades.level;
        string valueName = LocalizationManager.GetCommonDataByKey(item.preview.info).title;
        string levelName = LocalizationManager.GetCommonDataByKey("level_text").title;
        int value = item.preview.GetValue();

        beforeView.title = string.Format("{0} {1}", levelName, level + 1);
        beforeView.icon = item.preview.icon;
        beforeView.info = string.Format("{0}: {1}", valueName, value);

        // Example: at stored level 1 with value 20 and a value of 26 at index 2, the views read
        // level 2 and level 3 with (+6).
        int newValue = item.preview.GetValueByIndex(level + 1);

        afterView.title = string.Format("{0} {1}", levelName, level + 2);
        afterView.icon = item.preview.icon;
        afterView.info = string.Format("{0}: {1}", valueName, newValue);
        afterView.diff = string.Format("(+{0})", newValue - value);
    }

    private void PlayEffect(Effect effect)
    {
        if (effect != null)
        {
            effect.Instantiate();
        }
    }

    public override void ViewDidAppear()
    {
        UpdateInfo();
    }
}
