using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuMetricsTests : GameTest {

	/// <summary>
	/// Pairs are joined with commas in the order the parameters enumerate.
	/// </summary>
	static string Sent (FlurryAndroid.LoggedEvent e) {
		List<string> pairs = new List<string>();
		foreach (KeyValuePair<string, string> pair in e.parameters) {
			pairs.Add(pair.Key + "=" + pair.Value);
		}
		return e.name + " " + string.Join(",", pairs.ToArray());
	}

	[Fact]
	public void EveryMetricsCallReachesFlurryWithItsNameAndParameters () {
		// The recorder is static, so it is cleared before use.
		FlurryAndroid.events.Clear();
		FlurryAndroid.sessionStarted = false;

		Metrics.Init();
		// The amount is passed as -50, and the test expects it to be sent as Count=50.
		Metrics.MoneyChange("MoneyCash-", Operation.Item, -50, 2, 1);
		Metrics.TutorialStageStarted(3);
		Metrics.TutorialStageEnded(3);
		Metrics.MissionStarted("m01", 2, 0);
		Metrics.MissionComplete("m01", 2, 5f, 0);
		// The location is sent in Vector3's text form, with one decimal.
		Metrics.PlayerKilled("m02", 3, 7f, new Vector3(1, 0, 2), 0);
		Metrics.FirstBuy(4, 2, 0);
		Metrics.Facebook(2, 1);

		Assert.True(FlurryAndroid.sessionStarted);
		Assert.Equal(new string[] {
			"MoneyCash- Operation=Item,Count=50,Level=2,PlayerType=1",
			"TutorialStageStarted StageIndex=3",
			"TutorialStageEnded StageIndex=3",
			"MissionStarted Mission=m01,Level=2,PlayerType=0",
			"MissionComplete Mission=m01,Level=2,Time=5,PlayerType=0",
			"PlayerKilled Mission=m02,Level=3,Time=7,Location=(1.0, 0.0, 2.0),PlayerType=0",
			"FirstBuy Item=4,Level=2,PlayerType=0",
			"Facebook Level=2,PlayerType=1"
		}, FlurryAndroid.events.ConvertAll(Sent).ToArray());
	}

	[Fact]
	public void FirstBuyIsSentOnceAndSetValueOrZeroChangesSendNoMoneyEvent () {
		Prefabs.PlayerInfo();
		Prefabs.ShopData();
		Make<MoneyLeaderboard>("MoneyLeaderboard");
		PlayerInfo player = PlayerInfo.current;
		Item head = ShopData.current.FindItem("Head2");
		// The step and the clear below keep start-up events out of the checked list.
		Engine.Step();
		FlurryAndroid.events.Clear();

		// Both payments for Head2 succeed. Each sends a money event, but only the first is
		// followed by FirstBuy, which is also saved in PlayerPrefs.
		Assert.True(player.Payment(head));
		Assert.True(player.Payment(head));
		// A SetValue balance update and an income of zero cash both send no event.
		player.UpdatePlayerBalance(new Money(Money.Type.Gold, 99), new Money(Money.Type.Gold, 89), Operation.SetValue);
		player.Income(new Money(Money.Type.Cash, 0), Operation.Mission);

		Assert.Equal(new string[] { "MoneyCash-", "FirstBuy", "MoneyCash-" },
			FlurryAndroid.events.ConvertAll(e => e.name).ToArray());
		Assert.True(PlayerPrefs.GetInt("PlayerFirstBuy") == 1);
	}
}
