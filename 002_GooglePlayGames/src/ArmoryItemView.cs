/*
 * Fills one item tab of the armory bar. SetupView sets the icon, the title and the locked look.
 * UpdateView then shows one set of controls: the level and price when locked, the buy button when
 * not bought, or the equip and upgrade controls when bought.
 */
using UnityEngine;

public class ArmoryItemView : MonoBehaviour
{
    public UIToggle toggle;
    public UIIndicator normalStateIndicator;
    public UIIndicator selectedStateIndicator;
    public UICTextView itemContent;
    public UIButtonCustom buyButton;
    public UIButton equipButton;
    public UIButton upgradeButton;
    public UIText equippedText;

    public UICTextView levelView;
    public UICMoney priceView;

    private PlayerInfo playerInfo;
    private Item item;

    public bool show {
        get { return toggle.show; }
        set { toggle.show = value; }
    }

    void Start()
    {
        playerInfo = PlayerInfo.current;
    }

    public void SetupView(Item item)
    {
        this.item = item;
        itemContent.icon = item.preview.icon;
        itemContent.title = item.title;
        
        bool purchased = item.buy.purchased;
        bool levelCondition = playerInfo.level.value >= item.level;
        // Gold-priced items skip the level requirement.
        bool isEuro = item.buy.price.type == Money.Type.Gold;

        // State 1 is the locked look and 0 the normal one. A bought item also counts as unlocked
        // here, and both indicators get the same state.
        normalStateIndicator.SetState(levelCondition || isEuro || purchased ? 0 : 1);
        selectedStateIndicator.SetState(levelCondition || isEuro || purchased ? 0 : 1);
    }

    public void UpdateView(bool selected)
    {
        // Everything is hidden first, so each branch below only switches on its own controls.
        priceView.show = buyButton.show = levelView.show = equippedText.show = upgradeButton.show = equipButton.show = false;

        bool purchased = item.buy.purchased;
        bool levelCondition = playerInfo.level.value >= item.level;
        bool isEuro = item.buy.price.type == Money.Type.Gold;

        // Example: at player level 3, an item of level 5 with a price that isn't Gold shows the
        // level label with 5 and the price, then returns before the purchase check.
        if (!levelCondition && !isEuro)
        {
            levelView.show = priceView.show = true;

            string levelString = LocalizationManager.GetCommonDataByKey("level_short_text").title;
            levelView.title = string.Format("{0} {1}", levelString, item.level);

            priceView.price = item.buy.price;
            return;
        }

        // A bought item shows either the equipped label or the equip button, plus upgrade unless
        // it is at max level.
        if (purchased)
        {
            equippedText.show = item.equipAction.equipped ? true : false;
            equipButton.show = item.equipAction.equipped ? false : true;
            upgradeButton.show = !item.upgrades.maxLevel;
        }
        else
        {
            buyButton.show = true;
            UICMoney content = buyButton.content as UICMoney;
            content.price = item.buy.price;
        }
    }
}
