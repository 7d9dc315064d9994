/*
 * Tests of the level offer on the mission map. Map builds the map, the discount bar, the discount
 * dialog and the cash shop under one UIScreen. Each test either sets the offer's saved state in
 * PlayerPrefs before Map or asserts that state afterwards. The cases are the dialog leading to the
 * shop's bonus, the bar's countdown ending back at the default discount, and a player below the
 * offer's level.
 */
using System;
using UnityEngine;
using Xunit;

public class ShopDiscountTests : ShopTest {

	MissionScreen missions;
	DiscountDialog dialog;
	DiscountBar bar;
	CashShopScreen shop;
	UIScreen screen;

	/// <summary>
	/// The Menu scene's map with the discount bar, the discount dialog and the cash shop, for a
	/// player at level 1 with the level offer from offerLevel; one step starts them.
	/// </summary>
	void Map (int offerLevel) {
		Scenes.Localization();
		Services();
		Discounts(offerLevel);
		Store();
		UIManager manager = Scenes.UI();
		missions = MissionMap(manager);
		bar = Scenes.ScreenElement<DiscountBar>("DiscountBar", manager);
		((UILayer)bar.view).clear = true;
		bar.button = Scenes.Button("Offer", bar, 150);
		bar.iconView = Make<UIView>("Icon", bar.view);
		bar.textView = Text("Time", bar.view);
		dialog = Scenes.ScreenElement<DiscountDialog>("DiscountDialog", manager);
		dialog.okButton = Scenes.Button("Ok", dialog, 0);
		dialog.textLabel = Text("Text", dialog.view);
		dialog.infoLabel = Text("Info", dialog.view);
		dialog.iconView = Make<UIView>("Icon", dialog.view);
		WaitingScreen waiting;
		shop = CashShop(manager, out waiting);
		// The Missions state holds both the map and the bar, so the bar is shown together with the
		// map.
		screen = Screen(new UIScreen.State("Missions", missions, bar), new UIScreen.State("DiscountDialog", dialog),
			new UIScreen.State("CashShop", shop), new UIScreen.State("WaitingCash", shop, waiting));
		Engine.Step();
	}

	[Fact]
	public void TheLevelOfferPopsUpOnTheMapAndOkStartsItInTheShopWithItsBonus () {
		// Offer level 1 matches the player's level 1, so showing the map switches straight to the
		// dialog.
		Map(1);

		screen.Show("Missions");
		Assert.Equal("DiscountDialog", screen.currentState);
		Assert.Equal("Special offer!", dialog.textLabel.text);

		Click(dialog.okButton);
		Assert.Equal("CashShop", screen.currentState);
		Assert.Equal(Discount.State.InProcess, DiscountManager.Find().GetCurrentDiscount().state);
		UIShopElement button = ShopButtons(shop)[0];
		// 1500 is the level offer's cash pack rather than the default's 1000, so the shop prices
		// from the started offer's table.
		Assert.Equal("1500", button.sumText.text);
		Assert.True(button.discountContainer.show);
		Assert.Equal("50% bonus", button.discountText.text);

		// The store answers as paid for this one click and is reset so later clicks stay unpaid.
		IAP.answerPaid = true;
		Click(button.button);
		IAP.answerPaid = false;
		Assert.Equal(2500, PlayerInfo.current.cash.count);
	}

	[Fact]
	public void TheBarCountsTheOfferDownAndItEndsAfterItsTimeLeavingTheDefault () {
		PlayerPrefs.SetInt("LevelDiscount[State]", (int)Discount.State.InProcess);
		// Started 1805 s ago with 3600 s to run, 1795 s remain, which shows as 00:29:55.
		PlayerPrefs.SetString("LevelDiscount[Timer]", DateTime.Now.AddSeconds(-1805).ToString());
		Map(1);

		screen.Show("Missions");
		Assert.Equal("Missions", screen.currentState);
		Assert.True(bar.show);
		// The start is saved to the second, so up to a second more may have gone.
		Assert.Matches("^00:29:5[45]$", bar.textView.text);
		Click(bar.button);
		Assert.Equal("CashShop", screen.currentState);
		screen.Back();

		// Moves the start past the offer's 3600 s, and the 1.1 s run lets the bar's next update
		// see it.
		PlayerPrefs.SetString("LevelDiscount[Timer]", DateTime.Now.AddSeconds(-3601).ToString());
		Engine.Run(1.1f);
		Assert.False(bar.show);
		Discount current = DiscountManager.Find().GetCurrentDiscount();
		Assert.IsType<DefaultDiscount>(current);
		Assert.Equal(Discount.State.Finished, DiscountManager.Find().discounts[1].state);
	}

	[Fact]
	public void BelowItsLevelTheOfferIsNeitherOfferedNorOnTheBar () {
		// Offer level 2 is above the player's level 1.
		Map(2);

		screen.Show("Missions");
		Assert.Equal("Missions", screen.currentState);
		Assert.Equal(Discount.State.None, DiscountManager.Find().discounts[1].state);
		Assert.False(bar.show);
	}
}
