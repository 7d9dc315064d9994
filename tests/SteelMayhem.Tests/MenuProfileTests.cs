/*
 * Tests that money, exp and level changes on the boot PlayerInfo reach the status bar and money
 * popup, are saved to PlayerPrefs and are logged as FlurryAndroid events. They also check that
 * refused payments change nothing, and that exp moves the level both ways and clamps it at the
 * last level. Each test starts from Profile, which builds the boot singletons, steps once and
 * empties the event list, so Event(0) is always the test's own first change.
 */
using UnityEngine;
using Xunit;

public class MenuProfileTests : GameTest {

	/// <summary>
	/// The boot singletons a money change goes through: the PlayerInfo prefab, the texts and the
	/// cash leaderboard PlayerInfoLog reports to.
	/// </summary>
	static PlayerInfo Profile () {
		Prefabs.PlayerInfo();
		Scenes.Localization();
		Make<MoneyLeaderboard>("MoneyLeaderboard");
		PlayerInfo player = PlayerInfo.current;
		// One step lets the singletons start up. The clear after it drops whatever they logged, so
		// event indices in the tests count only the test's own changes.
		Engine.Step();
		FlurryAndroid.events.Clear();
		return player;
	}

	/// <summary>
	/// Events are read in the order they were logged; an index past the end throws.
	/// </summary>
	static FlurryAndroid.LoggedEvent Event (int index) {
		return FlurryAndroid.events[index];
	}

	[Fact]
	public void ProfileChangesShowOnTheStatusBarAndMoneyPopupAndReachFlurry () {
		PlayerInfo player = Profile();
		UIManager manager = Scenes.UI();
		StatusBarController bar = Scenes.ScreenElement<StatusBarController>("StatusBar", manager);
		StatusBar status = bar.statusBar = bar.gameObject.AddComponent<StatusBar>();
		status.moneyCashText = Make<UIText>("Cash", bar.view);
		status.moneyMedalsText = Make<UIText>("Gold", bar.view);
		status.levelText = Make<UIText>("Level", bar.view);
		status.expBar = Make<UILinearProgressBar>("Exp", bar.view);
		bar.addCashButton = Scenes.Button("AddCash", bar, 0);
		bar.addMoneyButton = Scenes.Button("AddGold", bar, 50);
		MoneyController popup = Scenes.ScreenElement<MoneyController>("Money", manager);
		popup.moneyView = Make<UICMoney>("View", popup.view);
		popup.moneyView.countText = Make<UIText>("Count", popup.moneyView);
		popup.moneyView.typeIndicator = Make<UIIndicator>("Type", popup.moneyView);
		popup.showAnim = Make<UIAnimation>("Show", popup);
		popup.hideAnim = Make<UIAnimation>("Hide", popup);
		// The bar is the first element, so the screen shows it, and the following step lets it
		// read the starting 1000 cash and level 1.
		MenuScenes.Screen(bar);
		Engine.Step();
		Assert.Equal("1000", status.moneyCashText.text);
		Assert.Equal("Level1", status.levelText.text);

		// Traced: cash 1000 + 250 = 1250, gold 10 - 4 = 6. Exp 120 passes the 100 needed for level
		// 2 and leaves 20 of the 150 to level 3, so the bar is at 20/150.
		player.Income(new Money(Money.Type.Cash, 250), Operation.Mission);
		Assert.True(player.Payment(new Money(Money.Type.Gold, 4), Operation.Repair));
		player.AddExp(120);

		Assert.Equal("1250", status.moneyCashText.text);
		Assert.Equal("6", status.moneyMedalsText.text);
		Assert.Equal("Level2", status.levelText.text);
		Assert.Equal(20 / 150f, status.expBar.progress, 4);
		Assert.Equal("6", popup.moneyView.countText.text);
		// After the gold payment, the popup shows the gold count of 6 with type indicator state 1.
		Assert.Equal(1, popup.moneyView.typeIndicator.state);
		Assert.Equal(1250, PlayerPrefs.GetInt("Cash"));
		// Each event is named by currency and sign, and its Operation and Count parameters are
		// strings.
		Assert.Equal("MoneyCash+", Event(0).name);
		Assert.Equal("Mission", Event(0).parameters["Operation"]);
		Assert.Equal("250", Event(0).parameters["Count"]);
		Assert.Equal("MoneyGold-", Event(1).name);
		Assert.Equal("4", Event(1).parameters["Count"]);

		// Exp far beyond the table clamps to the last level, where the bar reads 0.
		player.AddExp(1000000);
		Assert.Equal("Level" + player.levels.Count, status.levelText.text);
		Assert.Equal(0f, status.expBar.progress);
	}

	[Fact]
	public void PaymentRefusesAShortBalanceOrAnotherCurrencyAndSendsNothing () {
		PlayerInfo player = Profile();

		// A purchase is allowed at exactly the 1000 balance and refused at 1001.
		Assert.True(player.CanPurchase(new Money(Money.Type.Cash, 1000)));
		Assert.False(player.CanPurchase(new Money(Money.Type.Cash, 1001)));
		Assert.False(player.CanPurchase(new Money(Money.Type.Gold, 11)));
		Assert.False(player.Payment(new Money(Money.Type.Gold, 11), Operation.Item));
		// Money of another currency never compares as enough, whatever the count.
		Assert.False(new Money(Money.Type.Gold, 5000) >= new Money(Money.Type.Cash, 5));
		Assert.Equal(10, player.gold.count);
		// Neither the checks nor the refused payment log an event.
		Assert.Empty(FlurryAndroid.events);
	}

	[Fact]
	public void ExpRaisesTheLevelOnlyUpwardAndStopsAtTheLastLevel () {
		PlayerInfo player = Profile();
		int raised = 0;
		player.onLevelChanged += p => raised++;

		// 250 exp is 100 + 150, which is level 3.
		player.AddExp(250);
		Assert.Equal(3, player.level.value);
		// 50 exp left drops the level back to 1, so exp can lower the level too.
		player.AddExp(-200);
		Assert.Equal(1, player.level.value);
		player.AddExp(1000000);
		Assert.Equal(player.levels.Count, player.level.value);
		Assert.Equal(player.levels[player.levels.Count - 1].exp, player.exp);
		// Only two raises are counted: 1 to 3 and then to the last level. Each multi-level jump
		// fires once, and the drop fires nothing.
		Assert.Equal(2, raised);
	}
}
