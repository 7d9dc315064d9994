/*
 * Drives the HUD ammo bars and the special-weapon cooldown for the player's current unit. When
 * Player reports a unit through OnUnitSet, it looks up the equipped primary and special items
 * through PlayerInfo and ShopData, refills normal ammo, and wires ammo-count, special-button and
 * buy-button events to HUD updates. FixedUpdate then adds up time until the special item's
 * cooldown has passed and marks it ready again. Every event handler is removed before it is added,
 * so setting units repeatedly leaves one subscription of each.
 */
using UnityEngine;

public class AmmoController : PlayerListener
{
    public HUD hud;
    public Effect normalEffect;
    public Effect buyEffect;

    private Unit unit;
    private float time;
    private float timer;
    private bool ready = true;
    private PlayerInfo playerInfo;
    private ShopData shopData;

    public Item primaryItem { get; private set; }
    public Item specialItem { get; private set; }

    /// <summary>
    /// Holds the first AmmoController found in the scene. If none is found the cache stays null, so
    /// each later Find searches again.
    /// </summary>
    private static AmmoController ammoControllerCache;

    public static AmmoController Find()
    {
        if (ammoControllerCache == null)
        {
            ammoControllerCache = FindObjectOfType(typeof(AmmoController)) as AmmoController;
        }

        return ammoControllerCache;
    }

    /// <summary>
    /// Registers with the Player-tagged object's listener list; without such an object this
    /// controller never gets OnUnitSet, and FixedUpdate keeps returning early.
    /// </summary>
    private void Awake()
    {
        Player player = Player.current;
        playerInfo = PlayerInfo.current;
        shopData = ShopData.current;

        if (player != null) player.listeners.Add(this);
    }

    private void FixedUpdate()
    {
        if (unit == null) return;

        if (!ready)
        {
            // Progress is timer over cooldown; for example, a 4 s cooldown after 1 s gives 0.25.
            // The last step can report slightly above 1 before ready is set.
            timer += Time.deltaTime;

            hud.ammoBar.UpdateSpecialItemProgress(timer / time);
        }

        // Becomes ready only once per cooldown, because ready stops both this block and the one
        // above.
        if (!ready && timer >= time)
        {
            ready = true;
            hud.ammoBar.UpdateSpecialItem(ready);
        }
    }

    public override void OnUnitSet(Unit unit)
    {
        // A null unit is ignored, so the items and HUD bindings from the previous unit stay in
        // place.
        if (unit == null) return;

        this.unit = unit;

        SetPrimaryItem();
        SetSpecialItem();
    }

    private void SetPrimaryItem()
    {
        this.primaryItem = this.shopData.FindItem(this.playerInfo.GetEquippedItemByType(ItemType.PrimaryWeapon));

        MultiGun multiGun = this.unit.weapon as MultiGun;

        ItemUsePrimary usePrim = this.primaryItem.use as ItemUsePrimary;

        // The MultiGun is set up only when the primary item's use is an ItemUsePrimary.
        if (null != usePrim)
        {
            multiGun.Init(usePrim);
        }

        ItemAmmoNormal ammo = this.primaryItem.ammo as ItemAmmoNormal;

        // Only ItemAmmoNormal ammo is refilled. Other ammo kinds keep their current count.
        if (ammo != null) ammo.Refill();

        // Removed first, so a respawn keeps a single handler.
        this.primaryItem.ammo.onCountChanged -= OnPrimaryAmmoCountChanged;
        this.primaryItem.ammo.onCountChanged += OnPrimaryAmmoCountChanged;

        this.hud.ammoBar.SetPrimaryItem(this.primaryItem);
        this.hud.ammoBarPrimary.Init(this.primaryItem);
        this.hud.ammoBarPrimary.onButtonClicked -= OnPrimaryCashShopButtonClicked;
        this.hud.ammoBarPrimary.onButtonClicked += OnPrimaryCashShopButtonClicked;
    }

    public void SetSpecialItem()
    {
        this.specialItem = this.shopData.FindItem(this.playerInfo.GetEquippedItemByType(ItemType.SpecialWeapon));

        // The cooldown, the ammo handler and the use button are wired only when the item has a
        // use. Otherwise time keeps its previous value, but the HUD bars below are still set.
        if (this.specialItem.use != null)
        {
            this.time = this.specialItem.use.cooldown;

            ItemAmmoNormal ammoNormal = this.specialItem.ammo as ItemAmmoNormal;

            if (ammoNormal != null) ammoNormal.Refill();

            this.specialItem.ammo.onCountChanged -= OnSpecialAmmoCountChanged;
            this.specialItem.ammo.onCountChanged += OnSpecialAmmoCountChanged;
            this.hud.ammoBar.specialItemButton.onClicked -= OnSpecialItemButtonClicked;
            this.hud.ammoBar.specialItemButton.onClicked += OnSpecialItemButtonClicked;
        }

        this.hud.ammoBar.SetSpecialItem(this.specialItem);
        this.hud.ammoBarSpecial.Init(this.specialItem);
        this.hud.ammoBarSpecial.onButtonClicked -= OnSpecialCashShopButtonClicked;
        this.hud.ammoBarSpecial.onButtonClicked += OnSpecialCashShopButtonClicked;

        // The special weapon starts on a full cooldown.
        this.timer = 0;
        this.ready = false;
    }

    /// <summary>
    /// If the ammo can be bought, it buys it and plays buyEffect. Otherwise it opens the cash shop
    /// for the ammo's money type and plays normalEffect.
    /// </summary>
    private void OnPrimaryCashShopButtonClicked(AmmoBuyBar bar)
    {
        if (this.primaryItem.buyAmmo.canPurchase)
        {
            this.primaryItem.BuyAmmo();
            this.PlayEffect(this.buyEffect);
        }
        else
        {
            this.hud.ShowCashShop(this.primaryItem.buyAmmo.moneyType);
            this.PlayEffect(this.normalEffect);
        }
    }

    private void OnSpecialCashShopButtonClicked(AmmoBuyBar bar)
    {
        if (this.specialItem.buyAmmo.canPurchase)
        {
            this.specialItem.BuyAmmo();
            this.PlayEffect(this.buyEffect);
        }
        else
        {
            this.hud.ShowCashShop(this.specialItem.buyAmmo.moneyType);
            this.PlayEffect(this.normalEffect);
        }
    }

    /// <summary>
    /// Restarts the cooldown from zero after each use. The special button is disabled through
    /// UpdateSpecialItem(false).
    /// </summary>
    private void OnSpecialItemButtonClicked(UIButton button)
    {
        this.specialItem.Use();
        this.timer = 0;
        this.ready = false;
        this.hud.ammoBar.UpdateSpecialItem(ready);
    }

    private void OnPrimaryAmmoCountChanged(ItemAmmo ammo)
    {
        hud.ammoBar.UpdatePrimaryItem();
        hud.ammoBarPrimary.UpdateView();
    }

    private void OnSpecialAmmoCountChanged(ItemAmmo ammo)
    {
        hud.ammoBar.UpdateSpecialItem(ready);
        hud.ammoBarSpecial.UpdateView();
    }

    private void PlayEffect(Effect effect)
    {
        // A missing effect is skipped.
        if (effect != null) effect.Instantiate();
    }

    /// <summary>
    /// Drops only the ammo-count handlers; the HUD button handlers stay subscribed.
    /// </summary>
    private void OnDisable()
    {
        if (this.primaryItem != null && this.primaryItem.ammo != null)
        {
            this.primaryItem.ammo.onCountChanged -= OnPrimaryAmmoCountChanged;
        }

        if (this.specialItem != null && this.specialItem.ammo != null)
        {
            this.specialItem.ammo.onCountChanged -= OnSpecialAmmoCountChanged;
        }
    }
}
