/*
 * Checks how the AchievementsController reports achievements and leaderboards through the
 * GameCenterAdapter to PlayGamesPlatform. Controller builds the controller with the adapter
 * disabled, so progress is first cached in PlayerPrefs through ProgressCache; enabling the adapter
 * and stepping signs in and sends the cache. Handlers on the static events of Scenario and
 * ArmoryUpgradeScreen are cleared before and after the tests that add them, so one test's handlers
 * do not fire in another.
 */
using System;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class ShopAchievementTests : ShopTest {

	/// <summary>
	/// Kept so a test can enable it after Controller returns; while disabled it holds back sign-in.
	/// </summary>
	GameCenterAdapter adapter;

	/// <summary>
	/// The AchievementsController as _Boot holds it, with the GameCenterAdapter as listener (not yet
	/// started: no sign-in), the money and frags leaderboards, and one achievement of each kind
	/// that reports outside a battle's finish.
	/// </summary>
	AchievementsController Controller () {
		// Removes handlers left by earlier tests on the static events the achievements listen to.
		ClearStaticEvent(typeof(Scenario), "onLoaded");
		ClearStaticEvent(typeof(ArmoryUpgradeScreen), "onItemUpgraded");
		Prefabs.PlayerInfo();
		Prefabs.ShopData();
		AchievementsController controller = Make<AchievementsController>("AchievementsController");
		controller.tag = "AchievementsController";
		adapter = controller.gameObject.AddComponent<GameCenterAdapter>();
		adapter.enabled = false;
		controller.listener = adapter;
		controller.leaderboards = new Leaderboard[] {
			Board<MoneyLeaderboard>("MoneyCash", controller), Board<FragsLeaderboard>("Frags", controller)
		};
		FragAchievement frags = Achievement<FragAchievement>("Frags1", controller);
		ItemBuyAchievement buy = Achievement<ItemBuyAchievement>("BuyHead", controller);
		buy.itemType = ItemType.HeadArmor;
		ItemSetAchievement set = Achievement<ItemSetAchievement>("ArmorSet", controller);
		set.itemTypes = new System.Collections.Generic.List<ItemType> { ItemType.HeadArmor, ItemType.BodyArmor };
		ItemUpgradeAchievement upgrade = Achievement<ItemUpgradeAchievement>("MaxGun", controller);
		upgrade.itemType = ItemType.PrimaryWeapon;
		LevelupAchievement levelup = Achievement<LevelupAchievement>("Level2", controller);
		levelup.level = 2;
		MoneyAchievement money = Achievement<MoneyAchievement>("Cash2000", controller);
		money.count = 2000;
		controller.achievements = new Achievement[] { frags, buy, set, upgrade, levelup, money };
		PlayerInfo info = PlayerInfo.current;
		ShopData shop = ShopData.current;
		Engine.Step();
		return controller;
	}

	static T Achievement<T> (string name, Component parent) where T : Achievement {
		T achievement = Make<T>(name, parent);
		// The ach_ prefix is the key that Reported and the progress cache use.
		achievement.androidID = "ach_" + name;
		return achievement;
	}

	static T Board<T> (string name, Component parent) where T : Leaderboard {
		T board = Make<T>(name, parent);
		board.androidID = "board_" + name;
		return board;
	}

	/// <summary>
	/// Reads the progress last reported to PlayGamesPlatform under the achievement's ach_ id.
	/// </summary>
	static double Reported (string name) {
		return PlayGamesPlatform.Instance.achievementProgress["ach_" + name];
	}

	[Fact]
	public void SignInThroughPlayGamesSendsTheProgressCachedWhileSignedOut () {
		Controller();
		// 100 exp completes Level2 at 100. 100 cash on top of the starting 1000 puts 1100 on the
		// money board, and Cash2000 caches 1100 / 2000 = 55.
		PlayerInfo.current.AddExp(100);
		PlayerInfo.current.Income(new Money(Money.Type.Cash, 100), Operation.Supply);
		Assert.Equal(100, ProgressCache.LoadAchievements()["ach_Level2"]);
		Assert.Equal(55, ProgressCache.LoadAchievements()["ach_Cash2000"], 3);
		Assert.Equal(1100, ProgressCache.LoadLeaderboards()["board_MoneyCash"]);
		Assert.Empty(PlayGamesPlatform.Instance.achievementProgress);

		adapter.enabled = true;
		Engine.Step();

		Assert.Contains("Authenticated", Log);
		Assert.Same(PlayGamesPlatform.Instance, Social.Active);
		Assert.Equal(100, Reported("Level2"));
		Assert.Equal(1100, PlayGamesPlatform.Instance.leaderboardScores["board_MoneyCash"]);
		// Sending the cache deletes both cache keys.
		Assert.False(PlayerPrefs.HasKey("AchievementsCache"));
		Assert.False(PlayerPrefs.HasKey("LeaderboardsCache"));
		ClearStaticEvent(typeof(Scenario), "onLoaded");
		ClearStaticEvent(typeof(ArmoryUpgradeScreen), "onItemUpgraded");
	}

	[Fact]
	public void EachAchievementKindReportsItsProgressWhenItsEventFires () {
		Controller();
		adapter.enabled = true;
		Engine.Step();
		PlayerInfo player = PlayerInfo.current;

		FragsController fragsController = Make<FragsController>("FragsController");
		fragsController.tag = "FragsController";
		Make<Scenario>("Scenario");
		Engine.Step();
		fragsController.AddFragBonus(Make<Target>("Enemy"), FragsController.FragType.Unit);
		Assert.Equal(100, Reported("Frags1"));

		// Reaching level 2 reports Level2 at 100 at once, now that the adapter is signed in.
		player.AddExp(100);
		Assert.Equal(100, Reported("Level2"));

		player.Payment(ShopData.current.FindItem("Head2"));
		Assert.Equal(100, Reported("BuyHead"));
		// ArmorSet needs two item types, so buying a head armor alone reports 50 and saves the
		// item's name as the set's data.
		Assert.Equal(50, Reported("ArmorSet"));
		Assert.Equal("Head2", PlayerPrefs.GetString("ach.ArmorSet.data"));

		player.Income(new Money(Money.Type.Cash, 500), Operation.Supply);
		// Cash2000 counts cash earned, 1000 + 500 = 1500 of 2000, giving 75.
		Assert.Equal(75, Reported("Cash2000"));
		Assert.Equal(1100, PlayGamesPlatform.Instance.leaderboardScores["board_MoneyCash"]);

		// Frags add up: 2 then 3 report 5.
		FragsLeaderboard.Find().AddFrags(2);
		FragsLeaderboard.Find().AddFrags(3);
		Assert.Equal(5, PlayGamesPlatform.Instance.leaderboardScores["board_Frags"]);
		ClearStaticEvent(typeof(Scenario), "onLoaded");
		ClearStaticEvent(typeof(ArmoryUpgradeScreen), "onItemUpgraded");
	}

	[Fact]
	public void MoneyEarnedInEarlierRunsStillCountsAfterARestart () {
		// 1800 cash earned earlier plus 100 now is 1900 of 2000, giving 95.
		PlayerPrefs.SetInt("TotalCash", 1800);
		Controller();

		PlayerInfo.current.Income(new Money(Money.Type.Cash, 100), Operation.Supply);

		Assert.Equal(95, ProgressCache.LoadAchievements()["ach_Cash2000"], 3);
		ClearStaticEvent(typeof(Scenario), "onLoaded");
		ClearStaticEvent(typeof(ArmoryUpgradeScreen), "onItemUpgraded");
	}

	[Fact]
	public void GameTimeAndMissionsAchievementsReportWhenABattleFinishes () {
		ClearStaticEvent(typeof(Scenario), "onLoaded");
		AchievementsController controller = Make<AchievementsController>("AchievementsController");
		GameTimeAchievement hour = Achievement<GameTimeAchievement>("Hour", controller);
		hour.time = 100;
		MissionsAchievement four = Achievement<MissionsAchievement>("FourMissions", controller);
		four.missionCount = 4;
		controller.achievements = new Achievement[] { hour, four };
		controller.leaderboards = new Leaderboard[0];
		BattleScene battle = BattleScene.Load("m01");
		battle.Start();
		Engine.Run(5f);

		battle.scenario.FinishScenario(true);

		// Hour's progress is the scenario timer over its time of 100; about 5 s of play gives
		// about 0.05. One finished mission of four gives 0.25.
		Assert.Equal(battle.scenario.timer.current / 100, hour.progress, 4);
		Assert.InRange(hour.progress, 0.05f, 0.06f);
		Assert.Equal(0.25f, four.progress);
		ClearStaticEvent(typeof(Scenario), "onLoaded");
	}
}
