/*
 * Checks the cash shop's product buttons, the in-app purchase result and the gold to cash
 * exchange. Menu builds the screen over a menu with discounts at the given offer level and extra
 * button points, then shows the menu, so each test opens the shop itself with CashShopScreen.Show.
 */
using UnityEngine;
using Xunit;

public class ShopCashShopTests : ShopTest {

	CashShopScreen shop;
	WaitingScreen waiting;
	UIScreen screen;

	/// <summary>
	/// The Menu scene's screen with the cash shop over a menu, the discounts, the store's products,
	/// and the player's services, with extraButtons more button points; the menu is showing.
	/// </summary>
	void Menu (int offerLevel, int extraButtons = 0) {
		Scenes.Localization();
		Services();
		Discounts(offerLevel);
		Store();
		UIManager manager = Scenes.UI();
		UIScreenElement menu = Scenes.ScreenElement<UIScreenElement>("Menu", manager);
		shop = CashShop(manager, out waiting);
		for (int i = 0; i < extraButtons; i++)
			shop.buttonPoints.Add(new GameObject("Extra" + i).transform);
		screen = Screen(new UIScreen.State("Menu", menu), new UIScreen.State("CashShop", shop),
			new UIScreen.State("WaitingCash", shop, waiting));
		Engine.Step();
		screen.Show("Menu");
	}

	[Fact]
	public void TheShopLoadsProductsAndAnUnpaidPurchaseCreditsNothing () {
		Menu(99);

		CashShopScreen.Show(Money.Type.Cash);

		Assert.Contains("CashShopScreen -> OnProductsLoaded", Log);
		Assert.Equal("Loading products...", waiting.infoText.text);
		Assert.Equal("CashShop", screen.currentState);
		UIShopElement[] buttons = ShopButtons(shop);
		Assert.True(buttons[0].show);
		Assert.False(buttons[1].show);
		Assert.Equal("0.99", buttons[0].priceText.text);
		Assert.Equal("1000", buttons[0].sumText.text);

		// The purchase answer is unpaid, so cash stays 1000, playerType stays 0 and the shop stays
		// open.
		Click(buttons[0].button);

		Assert.Equal(new[] { "cashpack1" }, IAP.purchases);
		Assert.Equal("CashShop", screen.currentState);
		Assert.Equal(1000, PlayerInfo.current.cash.count);
		Assert.Equal(0, PlayerInfo.current.playerType);
	}

	[Fact]
	public void APaidPurchaseCreditsTheDiscountTablesAmountAndMarksAPayer () {
		Menu(99);
		CashShopScreen.Show(Money.Type.Gold);
		// answerPaid is reset right after the click so later purchases are unpaid again; gold goes
		// from 10 to 20 and the screen returns to the menu.
		IAP.answerPaid = true;

		Click(ShopButtons(shop)[0].button);
		IAP.answerPaid = false;

		Assert.Equal(new[] { "goldpack1" }, IAP.purchases);
		Assert.Equal(20, PlayerInfo.current.gold.count);
		Assert.Equal(1, PlayerInfo.current.playerType);
		Assert.Equal("Menu", screen.currentState);
	}

	[Fact]
	public void TheExchangeTurnsFiveGoldIntoFiveHundredCashUntilGoldIsShort () {
		Menu(99);
		PlayerPrefs.SetInt("Gold", 9);
		CashShopScreen.Show(Money.Type.Cash);
		shop.toggleSet.Select(2);
		Assert.True(shop.moneyChangeLayer.show);

		// 9 gold: one exchange leaves 4 and lifts cash from 1000 to 1500; 4 is under 5, so the
		// button is disabled and a second click changes nothing.
		Click(shop.moneyChangeButton);
		Assert.Equal(4, PlayerInfo.current.gold.count);
		Assert.Equal(1500, PlayerInfo.current.cash.count);
		Assert.True(shop.moneyChangeButton.disable);

		Click(shop.moneyChangeButton);
		Assert.Equal(4, PlayerInfo.current.gold.count);
		Assert.Equal(1500, PlayerInfo.current.cash.count);
	}

	[Fact]
	public void TheShopOpensWithMoreButtonsThanPacksAndAfterItsObjectWasDisabled () {
		// One extra button point with no pack to fill it stays hidden.
		Menu(99, 1);
		shop.gameObject.active = false;
		shop.gameObject.active = true;

		CashShopScreen.Show(Money.Type.Cash);

		Assert.Equal("CashShop", screen.currentState);
		UIShopElement[] buttons = ShopButtons(shop);
		Assert.True(buttons[0].show);
		Assert.False(buttons[2].show);
	}
}
