/*
 * Checks that each shipped data file loads through the game's own readers: levels, shop items and
 * upgrades, localized texts, campaign missions, a scenario and the version file. The Rows helper
 * reads the same resource as raw text, so loaded objects can be compared column by column with the
 * file.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Each shipped data file parses through the game's own reader.
/// </summary>
public class DataFileTests : GameTest {

	/// <summary>
	/// Splits a text resource into one row per newline-separated line and one field per semicolon.
	/// Fields keep the file's column order.
	/// </summary>
	static string[][] Rows (string path) {
		List<string[]> rows = new List<string[]>();
		foreach (string line in Data(path).text.Split('\n'))
			rows.Add(line.Split(';'));
		return rows.ToArray();
	}

	[Fact]
	public void LevelsFileFillsLevelsDataAndMissionExpRaisesTheLevel () {
		Prefabs.PlayerInfo();
		PlayerInfo info = PlayerInfo.current;

		// Each row of the levels file becomes one level.
		Assert.Equal(Rows("Config/Levels").Length, info.levels.Count);
		for (int i = 0; i < info.levels.Count; i++) {
			// Levels are numbered from 1 in file order, and the experience needed for each level
			// must strictly rise.
			Assert.Equal(i + 1, info.levels[i].value);
			Assert.True(i == 0 || info.levels[i].exp > info.levels[i - 1].exp);
		}
		Assert.Equal(new Money(Money.Type.Gold, 5), info.levels[4].reward);
		Assert.Equal(new Money(Money.Type.Cash, 100), info.levels[1].repair);

		Assert.Equal(1, info.level.value);
		// The test expects 300 experience to take a fresh player from level 1 to level 3.
		info.AddExp(50 + 100 + 150);
		Assert.Equal(3, info.level.value);
	}

	[Fact]
	public void ItemFilesFillEveryShopItemAndItsUpgrades () {
		Prefabs.ShopData();
		ShopData shop = ShopData.current;
		// One step lets the shop's items finish their set-up before they are read.
		Engine.Step();

		foreach (string[] row in Rows("Config/Items")) {
			Item item = shop.FindItem(row[0]);
			// Columns 1 to 3 of the items file are the id, level and order.
			Assert.Equal(int.Parse(row[1]), item.id);
			Assert.Equal(int.Parse(row[2]), item.level);
			Assert.Equal(int.Parse(row[3]), item.order);
		}
		Item mgun = shop.FindItem("MGun"), laser = shop.FindItem("Laser"), turret = shop.FindItem("Turret");
		Assert.True(mgun.buy.purchased);
		Assert.Equal(new Money(Money.Type.Gold, 15), laser.buy.price);
		Assert.Equal(new Money(Money.Type.Gold, 1), turret.buyAmmo.price);
		// Top-level categories come in this fixed order.
		Assert.Equal(new[] { "PrimaryWeapons", "SpecialWeapons", "Armors", "CashPacks", "GoldPacks" }, Array.ConvertAll(shop.subItems, c => c.name));

		foreach (string[] row in Rows("Config/ItemUpgradePrices"))
			Assert.Equal(int.Parse(row[4]), shop.FindItem(row[0]).upgrades.next.count);
		Assert.Equal(new Money(Money.Type.Gold, 2), laser.upgrades.next);

		foreach (string[] row in Rows("Config/ItemUpgradeValues")) {
			// Column 1 names a child item of the item in column 0. Column 2 is its order and
			// column 7 the last upgrade value.
			Item child = Array.Find(shop.FindItem(row[0]).subItems, c => c.name == row[1]);
			Assert.Equal(int.Parse(row[2]), child.order);
			Assert.Equal(float.Parse(row[7]), child.upgrade.last);
		}
		Assert.Equal(new[] { "Damage", "Rate", "Ammo" }, Array.ConvertAll(mgun.subItems, c => c.name));
		Assert.Equal(10f, mgun.use.damage);
		Assert.Equal(0.2f, mgun.use.cooldown, 4);
		Assert.Equal(200, mgun.ammo.maxCount);
		Assert.Equal(100, mgun.preview.GetValue());
		Assert.Equal(3, shop.FindItem("Mines").ammo.maxCount);
		Assert.Equal(200, shop.FindItem("Body1").GetComponent<ItemArmor>().armor);
	}

	[Fact]
	public void TextFilesLoadThroughLocalizationManagerInBothLanguages () {
		Scenes.Localization();
		string[] common = { "app_version", "update_check_text", "iap_get_products", "iap_process", "notification_text",
			"discount_bonus_text", "level_text", "damage", "rate", "ammo", "armor", "firepower" };
		string english = null;
		for (int language = 0; language < 2; language++) {
			LocalizationManager.ChangeLanguage(language);
			foreach (string key in common)
				Assert.NotEqual("???", LocalizationManager.GetCommonDataByKey(key).title);
			foreach (string[] row in Rows("Config/Items"))
				Assert.NotEqual("???", LocalizationManager.GetItemDataByKey(row[0]).title);
			foreach (string[] row in Rows("Config/CampaignInfo"))
				Assert.NotEqual("???", LocalizationManager.GetMissionDataByKey(row[0]).task);
			foreach (string key in new[] { "DefaultDiscount", "LevelDiscount" })
				Assert.NotEqual("???", LocalizationManager.GetDiscountDataByKey(key).info);
			// On the first pass english is null. On the second pass this checks that the MGun
			// title differs from the first language's title.
			Assert.NotEqual(english, LocalizationManager.GetItemDataByKey("MGun").title);
			english = LocalizationManager.GetItemDataByKey("MGun").title;
		}
		// The last ChangeLanguage call, language 1, stays in effect.
		Assert.Equal(1, LocalizationManager.language);
	}

	[Fact]
	public void CampaignFilesBakeChainedMissionsOfEveryType () {
		// The shop is created first so that every mission's equipment item name can be looked up.
		Prefabs.ShopData();
		Campaign campaign = Prefabs.Campaign();
		ShopData shop = ShopData.current;

		Assert.Same(campaign, Campaign.Find());
		Assert.Equal(new[] { "m00", "m01", "m02", "m03", "m04" }, campaign.missions.ConvertAll(m => m.name).ToArray());
		Assert.Equal(Scene.Tutorial, campaign.missions[0].scene);
		for (int i = 1; i < 5; i++) {
			MissionInfo mission = campaign.missions[i];
			// Missions m01 to m04 map to consecutive scenes starting at Battle1, with mission
			// types 0 to 3 in the same order.
			Assert.Equal((Scene)((int)Scene.Battle1 + i - 1), mission.scene);
			Assert.Equal((MissionType)(i - 1), mission.type);
			// Each mission names the previous one first in prev, so the missions form a chain.
			Assert.Same(campaign.missions[i - 1], mission.prev[0]);
			Assert.Equal(5, mission.equipmentItems.Count);
			foreach (MissionEquipment equipment in mission.equipmentItems)
				Assert.NotNull(shop.FindItem(equipment.itemName));
		}
		MissionInfo m04 = campaign.missions[4];
		Assert.Equal(new Money(Money.Type.Gold, 5), m04.moneyReward);
		Assert.Equal(300, m04.expReward);
		Assert.Equal(4, m04.level);
		Assert.Equal("Turret", m04.equipmentItems[1].itemName);
		Assert.Equal(2, m04.equipmentItems[4].itemGrade);

		// At first only m00 is available in stage one. Completing it unlocks one more.
		Assert.Single(campaign.GetAvailableMissionsByStage(MissionStage.Stage1, 0));
		campaign.missions[0].complete = true;
		Assert.Equal(2, campaign.GetAvailableMissionsByStage(MissionStage.Stage1, 0).Count);
	}

	[Fact]
	public void ScenarioFileFillsTheEventsOfScenarioData () {
		ScenarioData scenario = Make<ScenarioData>("Scenario");
		SpawnScenarioEvent waves = Make<SpawnScenarioEvent>("Waves", scenario);
		TriggerScenarioEvent trigger = Make<TriggerScenarioEvent>("Trigger", scenario);
		TargetHealthScenarioEvent target = Make<TargetHealthScenarioEvent>("Target", scenario);
		// The trigger and target events get distinct ids before the file is read.
		trigger.id = 1;
		target.id = 2;
		scenario.events = new ScenarioEvent[] { waves, trigger, target };
		FileScenarioDataProvider provider = scenario.gameObject.AddComponent<FileScenarioDataProvider>();
		provider.file = Data("Scenarios/Scenario0");
		scenario.dataProvider = provider;
		bool ready = false;
		scenario.onDataReady += s => ready = true;

		// Both loads run, the scenario's first, before readiness and the parsed waves are checked.
		scenario.LoadData();
		provider.LoadData();

		Assert.True(ready);
		Assert.Equal(3, waves.waves.Length);
		Assert.Equal(2, waves.waves[1].packages.Length);
		Assert.Equal(2, waves.waves[1].packages[1].unitLimit);
		Assert.Equal(4, waves.waves[2].packages[0].spawners[1].units[0].count);
		Assert.Equal(1, trigger.count);
		Assert.Equal(2, target.count);
		Assert.Equal(0.5f, target.healthRate);
		Assert.Single(target.package.bonuses);
	}

	[Fact]
	public void VersionFileIsTheFallbackWhenTheAddressFails () {
		VersionControl control = Make<VersionControl>("VersionControl");
		// The address points at a file that does not exist, so the check has to fall back to
		// textFile.
		control.url = "file:///nonexistent/SteelMayhem/Version.json";
		control.textFile = Data("Config/Version");
		bool completed = false;
		control.onCheckCompleted += c => completed = true;

		// Until steps frames while the check runs until onCheckCompleted has fired.
		Until(() => completed);
		// The log line shows that the local file was read. Both resulting addresses must be on the
		// local machine, and the campaign version is saved to PlayerPrefs.
		Assert.Contains("Load data from local file [Version]", Log);
		Assert.Equal(1, VersionControl.campaignVersion);
		Assert.Equal(1, VersionControl.scenesVersion);
		Assert.True(new Uri(VersionControl.campaignURL).IsLoopback);
		Assert.True(new Uri(VersionControl.scenesURL).IsLoopback);
		Assert.True(PlayerPrefs.HasKey("CampaignVersion"));
	}
}
