/*
 * Checks the Armory's buy, equip and upgrade paths against PlayerPrefs, which hold the player's
 * money, experience, purchases, item levels and ammo. OpenArmory wires the Menu scene's UI with
 * the Armory, Upgrades, CashShop and WaitingCash states and shows the Armory. Tests set prefs
 * before OpenArmory, or after it where the next read has to see a new value.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ShopArmoryTests : ShopTest {

	Armory armory;
	ArmoryUpgradeScreen upgrades;
	CashShopScreen shop;
	UIScreen screen;

	/// <summary>
	/// The Menu scene's Armory and cash shop with the player's services; the Armory is showing, on
	/// the primary weapons with MGun selected. The player has 1000 cash and 10 gold at level 1.
	/// </summary>
	void OpenArmory () {
		Scenes.Localization();
		Services();
		Discounts(99);
		Store();
		UIManager manager = Scenes.UI();
		WaitingScreen waiting;
		shop = CashShop(manager, out waiting);
		armory = ArmoryScreen(manager, out upgrades);
		screen = Screen(new UIScreen.State("Armory", armory, armory.armoryItem),
			new UIScreen.State("Upgrades", upgrades), new UIScreen.State("CashShop", shop),
			new UIScreen.State("WaitingCash", shop, waiting));
		Engine.Step();
		screen.Show("Armory");
	}

	List<ArmoryItemView> Views {
		get { return armory.armoryItemBarController.bar.views; }
	}

	[Fact]
	public void BuyingAnAffordableItemPaysSavesEquipsRefillsAndShowsItEquipped () {
		// Exp 100 lifts the level lock on the second item; 2000 cash pays for Mines and leaves
		// 800, so Mines costs 1200.
		PlayerPrefs.SetInt("Exp", 100);
		PlayerPrefs.SetInt("Cash", 2000);
		OpenArmory();
		Click(armory.categoryBar.tabs[1]);
		Click(armory.armoryItemBarController.bar.tabs[1]);
		Assert.Equal(LocalizationManager.GetItemDataByKey("Mines").title, armory.armoryItem.titleText.text);

		Click(Views[1].buyButton);

		Assert.Equal(800, PlayerInfo.current.cash.count);
		Assert.Equal(1, PlayerPrefs.GetInt("Mines.purchased"));
		Assert.Equal("Mines", PlayerInfo.current.GetEquippedItemByType(ItemType.SpecialWeapon));
		Assert.Equal(3, PlayerPrefs.GetInt("Mines.ammo"));
		Assert.True(Views[1].equippedText.show);
		Assert.False(Views[1].buyButton.show);
	}

	[Fact]
	public void AnItemOrUpgradeThePlayerCannotPayOpensTheCashShopInItsCurrency () {
		OpenArmory();
		Click(armory.armoryItemBarController.bar.tabs[2]);

		// Laser costs more gold than the 10 held, so the shop opens on its gold tab, index 1, and
		// nothing is bought.
		Click(Views[2].buyButton);

		Assert.Equal("CashShop", screen.currentState);
		Assert.Equal(1, shop.toggleSet.selectedIndex);
		Assert.Equal(10, PlayerInfo.current.gold.count);
		Assert.Equal(0, PlayerPrefs.GetInt("Laser.purchased"));

		screen.Back();
		// 50 cash is under the 100 an MGun upgrade costs, so the shop opens on cash, index 0, and
		// the level stays 0.
		PlayerPrefs.SetInt("Cash", 50);
		Click(armory.armoryItemBarController.bar.tabs[0]);
		Click(Views[0].upgradeButton);
		Click(upgrades.buyButton);

		Assert.Equal("CashShop", screen.currentState);
		Assert.Equal(0, shop.toggleSet.selectedIndex);
		Assert.Equal(50, PlayerInfo.current.cash.count);
		Assert.Equal(0, PlayerPrefs.GetInt("MGun.level"));
	}

	[Fact]
	public void TheLevelLockSparesGoldItemsAndUpgradingStopsAtTheLastLevel () {
		ClearStaticEvent(typeof(ArmoryUpgradeScreen), "onItemUpgraded");
		// Level 3 is one below the last level 4.
		PlayerPrefs.SetInt("MGun.level", 3);
		OpenArmory();
		ItemUpgradeAchievement maxGun = Make<ItemUpgradeAchievement>("MaxGun");
		maxGun.itemType = ItemType.PrimaryWeapon;

		// At level 1 the second item is locked and shows Lv. 2 in place of its buy button, while
		// the third, a gold item, stays buyable.
		Assert.True(Views[1].levelView.show);
		Assert.False(Views[1].buyButton.show);
		Assert.Equal("Lv. 2", Views[1].levelView.titleText.text);
		Assert.True(Views[2].buyButton.show);

		Click(Views[0].upgradeButton);
		Click(upgrades.buyButton);
		ClearStaticEvent(typeof(ArmoryUpgradeScreen), "onItemUpgraded");

		Assert.Equal(4, PlayerPrefs.GetInt("MGun.level"));
		// 1000 - 800 = 200: the last upgrade costs 800, and reaching it completes MaxGun and hides
		// the upgrade button.
		Assert.Equal(200, PlayerInfo.current.cash.count);
		Assert.True(maxGun.completed);
		Assert.False(Views[0].upgradeButton.show);
		Assert.True(Views[0].equippedText.show);

		// At the last level Do returns false and takes nothing, even with 2000 cash.
		PlayerPrefs.SetInt("Cash", 2000);
		Assert.False(ShopData.current.FindItem("MGun").upgrades.Do());
		Assert.Equal(2000, PlayerInfo.current.cash.count);
		Assert.Equal(4, PlayerPrefs.GetInt("MGun.level"));
	}

	[Fact]
	public void ATargetOutsideTheCategoryOpensItsFirstItem () {
		OpenArmory();
		Click(armory.armoryItemBarController.bar.tabs[1]);
		// Head2 is not in the first category, so Init falls back to index 0, MGun.
		armory.armoryItemBarController.Init(ShopData.current.subItems[0].subItems, ShopData.current.FindItem("Head2"));
		Assert.Equal(0, armory.armoryItemBarController.bar.selectedIndex);
		Assert.Equal(LocalizationManager.GetItemDataByKey("MGun").title, armory.armoryItem.titleText.text);
	}

	[Fact]
	public void EquippingAnOwnedItemChangesTheSlotKey () {
		PlayerPrefs.SetInt("Cannon.purchased", 1);
		PlayerPrefs.SetInt("Exp", 100);
		OpenArmory();
		Click(armory.armoryItemBarController.bar.tabs[1]);
		Assert.True(Views[1].equipButton.show);

		Click(Views[1].equipButton);

		Assert.Equal("Cannon", PlayerInfo.current.GetEquippedItemByType(ItemType.PrimaryWeapon));
		Assert.True(Views[1].equippedText.show);
		Assert.False(Views[0].equippedText.show);
	}

	[Fact]
	public void UpgradingPaysTheNextLevelsPriceAndRaisesTheLevelAndItsStat () {
		OpenArmory();
		Item upgraded = null;
		System.Action<Item> listener = item => upgraded = item;
		ArmoryUpgradeScreen.onItemUpgraded += listener;

		// The stored level 0 is shown as Level 1, so the upgrade screen offers Level 2 at 100 cash
		// with firepower 120.
		Click(Views[0].upgradeButton);
		Assert.Equal("Upgrades", screen.currentState);
		Assert.Equal("Level 2", upgrades.afterView.titleText.text);
		Assert.Equal("Firepower: 120", upgrades.afterView.infoText.text);
		Assert.Equal("100", upgrades.upgradePrice.countText.text);

		Click(upgrades.buyButton);
		ArmoryUpgradeScreen.onItemUpgraded -= listener;

		Assert.Equal("Armory", screen.currentState);
		// Paying 100 of 1000 leaves 900, and the stored level moves from 0 to 1.
		Assert.Equal(900, PlayerInfo.current.cash.count);
		Assert.Equal(1, PlayerPrefs.GetInt("MGun.level"));
		Assert.Equal("MGun", upgraded.name);
		Assert.Equal("Level: 2", armory.armoryItem.levelText.text);
		Assert.Equal("Firepower: 120", armory.armoryItem.leftText.text);
	}
}
