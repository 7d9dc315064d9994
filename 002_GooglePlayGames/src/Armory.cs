/*
 * Drives the armory screen: a category toggle bar picks a list of shop items, the bar controller
 * pages through them, and the detail panel shows whichever item is selected. Buy, equip and
 * upgrade requests arrive as events from the controller. Buy and equip refresh both the bar page
 * and the detail panel, while upgrade hands the item to the upgrade screen. targetItem carries an
 * item from Init, or from an upgrade, into the next ViewDidAppear, which opens that item's
 * category.
 */
using UnityEngine;

public class Armory : UIScreenElement
{
    public UIToggleSet categoryBar;
    public UIButton backButton;

    public ArmoryItem armoryItem;

    public ArmoryItemBarController armoryItemBarController;
    public ArmoryUpgradeScreen upgradeScreen;

    public Effect normalEffect;
    public Effect buyEffect;

    private PlayerInfo playerInfo;
    private ShopData shopData;
    /// <summary>
    /// Item to preselect when the screen next appears; null opens the first category at its first
    /// item.
    /// </summary>
    private Item targetItem;
    private Item[] categories;

    void Start()
    {
        playerInfo = PlayerInfo.current;
        RegisterEvents();
    }

    private void RegisterEvents()
    {
        shopData = ShopData.current;
        categories = shopData.subItems;

        categoryBar.onSelected += OnCategorySelected;
        backButton.onClicked += a => screen.Back();

        armoryItemBarController.onItemSelected += OnItemSelected;
        armoryItemBarController.onItemBuy += OnArmoryItemBuy;
        armoryItemBarController.onItemEquip += OnArmoryItemEquip;
        armoryItemBarController.onItemUpgrade += OnArmoryItemUpgrade;
    }

    public void Init(Item item)
    {
        targetItem = item;
    }

    private void InitCategoryBar()
    {
        if (targetItem == null)
        {
            categoryBar.Select(0);
        }
        else
        {
            // The category tab is looked up from the equip type of the target item, so the bar
            // opens on the tab that holds it.
            int index = playerInfo.GetShopCategotyByItemType(targetItem.equipAction.itemType);
            categoryBar.Select(index);
        }
    }

    private void OnCategorySelected(UIToggleSet toggleSet, int index)
    {
        armoryItemBarController.Init(categories[index].subItems, targetItem);
        // Cleared after one use, so later manual category switches start at the first item instead
        // of jumping back to the target.
        targetItem = null;
    }

    private void OnItemSelected(ArmoryItemBarController controller, Item item)
    {
        armoryItem.Init(item);
    }

    private void OnArmoryItemBuy(ArmoryItemBarController controller, Item item)
    {
        // When the item can't be bought, the cash shop opens for the currency of its price instead
        // of buying.
        if (item.buy.canPurchase)
        {
            item.Buy();
            item.Equip();
            if (item.ammo != null) item.ammo.Refill();
            
            ChangeItem();
            PlayEffect(buyEffect);
        }
        else
        {
            CashShopScreen.Show(item.buy.price.type);
            PlayEffect(normalEffect);
        }
    }

    private void OnArmoryItemEquip(ArmoryItemBarController controller, Item item)
    {
        item.Equip();
        ChangeItem();
    }

    private void OnArmoryItemUpgrade(ArmoryItemBarController controller, Item item)
    {
        targetItem = item;
        upgradeScreen.Init(item);
        screen.Show("Upgrades");
    }

    private void ChangeItem()
    {
        armoryItemBarController.UpdatePage();
        armoryItem.UpdateInfo();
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
        InitCategoryBar();
    }
}
