using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's Resources prefabs "PlayerInfo", "ShopData", "Campaign" and "LevelLoader" as the prefab
/// files hold them, built from the shipped data files and registered with Engine.RegisterPrefab, so
/// PlayerInfo.current, ShopData.current, Campaign.Find() and LevelLoader.Find() find them as in the
/// game. Each returns the prefab's (asset's) main component; build them again after every
/// Engine.Reset. The shop's configs and PlayerInfoLog do their work in Start: step once after the
/// first PlayerInfo.current / ShopData.current.
/// </summary>
public static class Prefabs {

	static readonly string[] defaultItems = { "MGun", "Empty", "Head1", "Body1", "Arms1", "Legs1" };
	static readonly string[] primaryWeapons = { "MGun", "Cannon", "Laser" };
	static readonly string[] armorSlots = { "Head", "Body", "Arms", "Legs" };

	/// <summary>
	/// Tagged "PlayerInfo": PlayerInfo (1000 cash, 10 gold), LevelsData, LevelsDataConfig
	/// (Config/Levels) and PlayerInfoLog.
	/// </summary>
	public static PlayerInfo PlayerInfo () {
		GameObject root = Root("PlayerInfo");
		root.tag = "PlayerInfo";
		PlayerInfo info = root.AddComponent<PlayerInfo>();
		info.defaultCash = 1000;
		info.defaultGold = 10;
		root.AddComponent<LevelsData>();
		root.AddComponent<LevelsDataConfig>().file = Data("Config/Levels");
		root.AddComponent<PlayerInfoLog>().playerInfo = info;
		return Register(info);
	}

	/// <summary>
	/// Tagged "ShopData": ShopData and its three configs; categories (shop subItems by order)
	/// PrimaryWeapons, SpecialWeapons, Armors, CashPacks, GoldPacks holding an Item for every row
	/// of Config/Items. Weapons have upgrade children Damage, Rate, Ammo and armor has Armor
	/// (ItemUpgradeLevels + ItemProperty); packs carry an IAPItemAction whose productID is the
	/// lower-case name ("cashpack1").
	/// </summary>
	public static ShopData ShopData () {
		GameObject root = Root("ShopData");
		root.tag = "ShopData";
		ShopData shop = root.AddComponent<ShopData>();
		root.AddComponent<ItemsConfig>().file = Data("Config/Items");
		root.AddComponent<ItemUpgradePricesConfig>().file = Data("Config/ItemUpgradePrices");
		root.AddComponent<ItemUpgradeValuesConfig>().file = Data("Config/ItemUpgradeValues");
		string[] names = { "PrimaryWeapons", "SpecialWeapons", "Armors", "CashPacks", "GoldPacks" };
		Transform[] categories = new Transform[names.Length];
		for (int i = 0; i < names.Length; i++) {
			Item category = Child(names[i], root.transform).AddComponent<Item>();
			category.order = i;
			categories[i] = category.transform;
		}

		GameObject previewPrefab = new GameObject("RobotPreview");
		previewPrefab.AddComponent<RobotSkin>().parts = new List<RobotSkin.RobotSkinObject>();
		Engine.RegisterPrefab("RobotPreview", previewPrefab);

		foreach (string line in Data("Config/Items").text.Split('\n')) {
			string name = line.Split(';')[0];
			bool pack = name.StartsWith("CashPack") || name.StartsWith("GoldPack");
			int slot = Array.IndexOf(armorSlots, name.Substring(0, Math.Min(4, name.Length)));
			ItemType type = slot >= 0 ? ItemType.HeadArmor + slot : Array.IndexOf(primaryWeapons, name) >= 0 ? ItemType.PrimaryWeapon : ItemType.SpecialWeapon;
			GameObject go = Child(name, categories[pack ? (name.StartsWith("Cash") ? 3 : 4) : Category(type)]);
			go.AddComponent<Item>();
			if (pack) {
				go.AddComponent<IAPItemAction>().productID = name.ToLower();
				continue;
			}
			go.AddComponent<ItemEquipAction>().itemType = type;
			if (Array.IndexOf(defaultItems, name) >= 0)
				go.AddComponent<ItemBuyAvailableFromStart>();
			else
				go.AddComponent<ItemBuyWithMoney>();
			go.AddComponent<ItemUpgrades>();
			ItemPreview preview;
			if (slot >= 0) {
				ItemArmor armor = go.AddComponent<ItemArmor>();
				armor.upgrade = Upgrade("Armor", "armor", 700, go);
				ItemPreviewArmor armorPreview = go.AddComponent<ItemPreviewArmor>();
				armorPreview.itemArmor = armor;
				preview = armorPreview;
				preview.info = "armor";
			} else {
				ItemUpgrade damage = Upgrade("Damage", "damage", 200, go);
				ItemUpgrade rate = Upgrade("Rate", "rate", 10, go);
				ItemUpgrade ammoUpgrade = Upgrade("Ammo", "ammo", 400, go);
				preview = name == "Empty" ? go.AddComponent<ItemPreview>() : Weapon(go, type, damage, rate, ammoUpgrade);
				preview.info = type == ItemType.PrimaryWeapon ? "firepower" : "damage";
			}
			preview.prefab = previewPrefab;
		}
		return Register(shop);
	}

	/// <summary>
	/// Campaign + CampaignConfig (Config/CampaignInfo, Config/CampaignItems) with a MissionInfo for
	/// every mission row under pack "e01", each needing the one before it (m01 needs m00 ...), baked
	/// as the editor's "Get missions" and "LOAD" leave it (active: nothing there has an Awake).
	/// </summary>
	public static Campaign Campaign () {
		GameObject root = new GameObject("Campaign");
		Campaign campaign = root.AddComponent<Campaign>();
		CampaignConfig config = root.AddComponent<CampaignConfig>();
		config.file_info = Data("Config/CampaignInfo");
		config.file_items = Data("Config/CampaignItems");
		Transform pack = Child("e01", root.transform).transform;
		MissionInfo previous = null;
		foreach (string line in config.file_info.text.Split('\n')) {
			MissionInfo mission = Child(line.Split(';')[0], pack).AddComponent<MissionInfo>();
			mission.prev = new List<MissionInfo>();
			if (previous != null)
				mission.prev.Add(previous);
			mission.equipmentItems = new List<MissionEquipment>();
			previous = mission;
		}
		campaign.GetMissions();
		config.LoadData();
		return Register(campaign);
	}

	/// <summary>
	/// LevelLoader whose cachedLevels are the scenes the build holds: the names of Scene, the build
	/// order that Scenes.Start gives the engine.
	/// </summary>
	public static LevelLoader LevelLoader () {
		LevelLoader loader = new GameObject("LevelLoader").AddComponent<LevelLoader>();
		loader.cachedLevels = new List<string>(Enum.GetNames(typeof(Scene)));
		return Register(loader);
	}

	static int Category (ItemType type) {
		return type == ItemType.PrimaryWeapon ? 0 : type == ItemType.SpecialWeapon ? 1 : 2;
	}

	/// <summary>
	/// Use, ammo, ammo purchase and mount of a weapon, wired to its upgrade children.
	/// </summary>
	static ItemPreview Weapon (GameObject go, ItemType type, ItemUpgrade damage, ItemUpgrade rate, ItemUpgrade ammoUpgrade) {
		bool primary = type == ItemType.PrimaryWeapon;
		ItemUse use = primary ? (ItemUse)go.AddComponent<ItemUsePrimary>() : go.AddComponent<ItemUseSpecial>();
		use.dmgUpgrade = damage;
		use.rofUpgrade = rate;
		ItemAmmo ammo = primary ? (ItemAmmo)go.AddComponent<ItemAmmoNormal>() : go.AddComponent<ItemAmmoConsumable>();
		ammo.upgrade = ammoUpgrade;
		go.AddComponent<ItemBuyAmmo>();
		if (primary) {
			use.robotMount = go.AddComponent<RobotMountAmmo>();
			ItemPreviewPrimary preview = go.AddComponent<ItemPreviewPrimary>();
			preview.itemUse = (ItemUsePrimary)use;
			return preview;
		}
		if (go.name == "Mines")
			use.robotMount = go.AddComponent<RobotMountMines>();
		else
			use.robotMount = go.AddComponent<RobotMountTurret>();
		ItemPreviewSpecial special = go.AddComponent<ItemPreviewSpecial>();
		special.itemUse = use;
		return special;
	}

	/// <summary>
	/// An upgrade child Item whose levels come from Config/ItemUpgradeValues.
	/// </summary>
	static ItemUpgrade Upgrade (string name, string keyText, float max, GameObject item) {
		GameObject go = Child(name, item.transform);
		go.AddComponent<Item>();
		ItemUpgradeLevels levels = go.AddComponent<ItemUpgradeLevels>();
		levels.keyText = keyText;
		ItemProperty property = go.AddComponent<ItemProperty>();
		property.upgrade = levels;
		property.valueInterval = new Interval(0, max);
		return levels;
	}

	/// <summary>
	/// Inactive while it is built, so no Awake runs before its fields are set.
	/// </summary>
	static GameObject Root (string name) {
		GameObject go = new GameObject(name);
		go.active = false;
		return go;
	}

	static GameObject Child (string name, Transform parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	static T Register<T> (T main) where T : Component {
		Engine.RegisterPrefab(main.name, main.gameObject);
		main.gameObject.active = true;
		return main;
	}

	static TextAsset Data (string path) {
		return (TextAsset)Resources.Load(path);
	}
}
