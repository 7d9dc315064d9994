using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Base for the shop and social tests: the scene and prefab objects those screens need, built in
/// code the way the Menu scene and the Resources prefabs hold them.
/// </summary>
public abstract class ShopTest : GameTest {

	protected static UIText Text (string name, Component parent) {
		return Make<UIText>(name, parent);
	}

	protected static UIScreen Screen (params UIScreen.State[] states) {
		UIScreen screen = new GameObject("UIScreen").AddComponent<UIScreen>();
		screen.states = states;
		return screen;
	}

	/// <summary>
	/// The PlayerInfo and ShopData prefabs in use, and the AchievementsController with the money and
	/// frags leaderboards that PlayerInfoLog and PlayerScore report to; one step starts them.
	/// </summary>
	protected static AchievementsController Services () {
		Prefabs.PlayerInfo();
		Prefabs.ShopData();
		AchievementsController controller = Make<AchievementsController>("AchievementsController");
		controller.tag = "AchievementsController";
		controller.achievements = new Achievement[0];
		controller.leaderboards = new Leaderboard[] {
			Make<MoneyLeaderboard>("MoneyCash", controller), Make<FragsLeaderboard>("Frags", controller)
		};
		PlayerInfo info = PlayerInfo.current;
		ShopData shop = ShopData.current;
		Engine.Step();
		return controller;
	}

	/// <summary>
	/// The "DiscountManager" prefab: DefaultDiscount (CashPack1 1000 cash, GoldPack1 10 gold) and
	/// LevelDiscount from playerLevel for an hour, 50% more of both, with its icon on the bar.
	/// </summary>
	protected static DiscountManager Discounts (int playerLevel) {
		GameObject root = new GameObject("DiscountManager");
		root.active = false;
		DiscountManager manager = root.AddComponent<DiscountManager>();
		DefaultDiscount normal = Make<DefaultDiscount>("DefaultDiscount", manager);
		normal.items = Table(0, 1000, 10);
		PlayerLevelDiscount offer = Make<PlayerLevelDiscount>("LevelDiscount", manager);
		offer.items = Table(50, 1500, 15);
		offer.playerLevel = playerLevel;
		offer.discountTimeSec = 3600;
		offer.showIcon = true;
		manager.discounts = new Discount[] { normal, offer };
		Engine.RegisterPrefab("DiscountManager", root);
		root.active = true;
		return manager;
	}

	static Discount.DiscountInfo[] Table (float rate, int cash, int gold) {
		Discount.DiscountInfo cashPack = new Discount.DiscountInfo();
		cashPack.name = "CashPack1";
		cashPack.rate = rate;
		cashPack.moneyType = Money.Type.Cash;
		cashPack.moneyCount = cash;
		Discount.DiscountInfo goldPack = new Discount.DiscountInfo();
		goldPack.name = "GoldPack1";
		goldPack.rate = rate;
		goldPack.moneyType = Money.Type.Gold;
		goldPack.moneyCount = gold;
		return new Discount.DiscountInfo[] { cashPack, goldPack };
	}

	/// <summary>
	/// The store's products: the first pack of cash and of gold.
	/// </summary>
	protected static void Store () {
		IAP.answerPaid = false;
		IAP.purchases.Clear();
		IAP.catalogue.Clear();
		foreach (string id in new string[] { "cashpack1", "goldpack1" }) {
			IAPProduct product = new IAPProduct();
			product.productId = id;
			product.price = "$0.99";
			product.currencyCode = "USD";
			IAP.catalogue.Add(product);
		}
	}

	/// <summary>
	/// The cash shop with two product buttons (y 100), tabs cash/gold/exchange, back (y -150), get
	/// free (y -100) and exchange (y -50), and the waiting screen of "WaitingCash".
	/// </summary>
	protected static CashShopScreen CashShop (UIManager manager, out WaitingScreen waiting) {
		CashShopScreen shop = Scenes.ScreenElement<CashShopScreen>("CashShop", manager);
		((UILayer)shop.view).clear = true;
		shop.buttonPoints = new List<Transform>();
		for (int i = 0; i < 2; i++) {
			Transform point = new GameObject("Point" + i).transform;
			point.parent = shop.transform;
			point.localPosition = new Vector3(i * 100 - 50, 100, 0);
			shop.buttonPoints.Add(point);
		}
		shop.toggleSet = Make<UIToggleSet>("Tabs", shop.view);
		shop.toggleSet.tabs = new List<UIToggle>();
		for (int i = 0; i < 3; i++) {
			shop.toggleSet.tabs.Add(Make<UIToggle>("Tab" + i, shop.toggleSet));
		}
		shop.moneyChangeLayer = Make<UILayer>("Exchange", shop.view);
		shop.goldCountText = Text("Gold", shop.view);
		shop.cashCountText = Text("Cash", shop.view);
		shop.goldChangeCountText = Text("GoldChange", shop.view);
		shop.cashChangeCountText = Text("CashChange", shop.view);
		shop.backButton = Scenes.Button("Back", shop, -150);
		shop.getFreeButton = Scenes.Button("GetFree", shop, -100);
		shop.moneyChangeButton = Scenes.Button("Change", shop, -50);
		shop.discountIconView = Make<UIView>("DiscountIcon", shop.view);
		shop.discountTextLabel = Text("DiscountText", shop.view);

		GameObject prefab = new GameObject("ShopButton");
		UIShopElement element = prefab.AddComponent<UIShopElement>();
		element.layer = prefab.AddComponent<UILayer>();
		element.layer.size = new Vector2(80, 80);
		element.button = Make<UIButton>("Button", element);
		element.button.size = new Vector2(80, 80);
		element.titleText = Text("Title", element);
		element.sumText = Text("Sum", element);
		element.priceText = Text("Price", element);
		element.discountContainer = Make<UIContainer>("Discount", element);
		element.discountText = Text("DiscountText", element.discountContainer);
		element.iconView = Make<UIView>("Icon", element);
		Engine.RegisterPrefab("ShopButton", prefab);
		shop.buttonPrefab = prefab;

		waiting = Scenes.ScreenElement<WaitingScreen>("Waiting", manager);
		waiting.infoText = Text("Info", waiting.view);
		return shop;
	}

	/// <summary>
	/// The shop's product buttons, made in its Start, in button point order.
	/// </summary>
	protected static UIShopElement[] ShopButtons (CashShopScreen shop) {
		return shop.GetComponentsInChildren<UIShopElement>();
	}

	/// <summary>
	/// The Armory ("Armory" = Armory + ArmoryItem, "Upgrades"): category tabs at y 200, four item
	/// tabs at y 100 (x -150..150) whose views have buy (y -60 under the tab), equip (-20) and upgrade
	/// (+20) buttons, page buttons at y -100, and the upgrade screen's buy (y 0) and cancel (y -50).
	/// </summary>
	protected static Armory ArmoryScreen (UIManager manager, out ArmoryUpgradeScreen upgradeScreen) {
		Armory armory = Scenes.ScreenElement<Armory>("Armory", manager);
		((UILayer)armory.view).clear = true;
		armory.backButton = Scenes.Button("Back", armory, -150);
		armory.categoryBar = Make<UIToggleSet>("Categories", armory.view);
		armory.categoryBar.tabs = Tabs(armory.categoryBar, 3, 200, 40);

		ArmoryItem item = Scenes.ScreenElement<ArmoryItem>("ArmoryItem", manager);
		((UILayer)item.view).clear = true;
		item.titleText = Text("Title", item.view);
		item.levelText = Text("Level", item.view);
		item.leftText = Text("Left", item.view);
		item.rightText = Text("Right", item.view);
		item.upgradeAnimation = Make<UIAnimation>("UpgradeAnimation", item.view);
		item.properties = new UIContainer[3];
		for (int i = 0; i < 3; i++) {
			UICItemProperty property = Make<UICItemProperty>("Property" + i, item.view);
			property.titleText = Text("Title", property);
			property.valueBar = Make<UIProgressBar>("Bar", property);
			item.properties[i] = property;
		}
		item.previewTransform = new GameObject("Preview").transform;
		armory.armoryItem = item;

		ArmoryItemBarController controller = Make<ArmoryItemBarController>("ItemBar", armory.view);
		controller.bar = Make<ArmoryItemBar>("Bar", controller);
		controller.bar.tabs = Tabs(controller.bar, 4, 100, 200);
		foreach (UIToggle tab in controller.bar.tabs) {
			ArmoryItemView view = tab.gameObject.AddComponent<ArmoryItemView>();
			view.toggle = tab;
			view.normalStateIndicator = Make<UIIndicator>("Normal", tab);
			view.selectedStateIndicator = Make<UIIndicator>("Selected", tab);
			view.itemContent = TextView("Content", tab);
			view.buyButton = Button<UIButtonCustom>("Buy", tab, -60);
			UICMoney buyPrice = Price("Price", view.buyButton);
			view.buyButton.content = buyPrice;
			view.equipButton = Button<UIButton>("Equip", tab, -20);
			view.upgradeButton = Button<UIButton>("Upgrade", tab, 20);
			view.equippedText = Text("Equipped", tab);
			view.levelView = TextView("LevelView", tab);
			view.priceView = Price("Price", tab);
		}
		controller.dotsBar = Make<ArmoryItemBarPageDots>("Dots", controller);
		controller.dotsBar.container = Make<UIContainer>("DotsContainer", controller.dotsBar);
		GameObject dot = new GameObject("Dot");
		dot.AddComponent<UIIndicator>();
		Engine.RegisterPrefab("Dot", dot);
		controller.dotsBar.dotPrefab = dot;
		controller.pagePrevButton = Scenes.Button("PagePrev", armory, -100);
		controller.pagePrevButton.localPosition = new Vector3(-100, -100, 0);
		controller.pageNextButton = Scenes.Button("PageNext", armory, -100);
		controller.pageNextButton.localPosition = new Vector3(100, -100, 0);
		armory.armoryItemBarController = controller;

		upgradeScreen = Scenes.ScreenElement<ArmoryUpgradeScreen>("Upgrades", manager);
		upgradeScreen.armoryItem = item;
		upgradeScreen.buyButton = Scenes.Button("Buy", upgradeScreen, 0);
		upgradeScreen.cancelButton = Scenes.Button("Cancel", upgradeScreen, -50);
		upgradeScreen.beforeView = UpgradeView("Before", upgradeScreen.view);
		upgradeScreen.afterView = UpgradeView("After", upgradeScreen.view);
		upgradeScreen.upgradePrice = Price("Price", upgradeScreen.view);
		armory.upgradeScreen = upgradeScreen;
		return armory;
	}

	/// <summary>
	/// count toggles of width 100 and the given height, side by side at y.
	/// </summary>
	static List<UIToggle> Tabs (Component parent, int count, float y, float height) {
		List<UIToggle> tabs = new List<UIToggle>();
		for (int i = 0; i < count; i++) {
			UIToggle tab = Make<UIToggle>("Tab" + i, parent);
			tab.localPosition = new Vector3(i * 100 - count * 50 + 50, y, 0);
			tab.size = new Vector2(100, height);
			tabs.Add(tab);
		}
		return tabs;
	}

	static T Button<T> (string name, Component parent, float y) where T : UIButton {
		T button = Make<T>(name, parent);
		button.localPosition = new Vector3(0, y, 0);
		button.size = new Vector2(30, 30);
		return button;
	}

	static UICTextView TextView (string name, Component parent) {
		UICTextView view = Make<UICTextView>(name, parent);
		view.iconView = Make<UIView>("Icon", view);
		view.titleText = Text("Title", view);
		return view;
	}

	static UICMoney Price (string name, Component parent) {
		UICMoney price = Make<UICMoney>(name, parent);
		price.countText = Text("Count", price);
		price.typeIndicator = Make<UIIndicator>("Type", price);
		return price;
	}

	static UICItemUpgrade UpgradeView (string name, Component parent) {
		UICItemUpgrade view = Make<UICItemUpgrade>(name, parent);
		view.titleText = Text("Title", view);
		view.iconView = Make<UIView>("Icon", view);
		view.infoText = Text("Info", view);
		view.rightText = Text("Right", view);
		return view;
	}

	/// <summary>
	/// The map screen as the Menu scene holds it: MissionScreen with its four buttons and one stage
	/// screen over the Campaign prefab, with no mission points.
	/// </summary>
	protected static MissionScreen MissionMap (UIManager manager) {
		Prefabs.Campaign();
		MissionScreen missions = Scenes.ScreenElement<MissionScreen>("Missions", manager);
		((UILayer)missions.view).clear = true;
		missions.backButton = Scenes.Button("Back", missions, -100);
		missions.armoryButton = Scenes.Button("Armory", missions, -50);
		missions.prevButton = Scenes.Button("Prev", missions, 0);
		missions.nextButton = Scenes.Button("Next", missions, 50);
		missions.stageScreens = new List<StageScreen>();
		GameObject stageObject = new GameObject("Stage1");
		stageObject.active = false;
		stageObject.transform.parent = missions.transform;
		StageScreen stage = stageObject.AddComponent<StageScreen>();
		stage.stageScreenPoints = new List<StageScreenPoint>();
		stage.pointContainers = new GameObject[] { new GameObject("Points") };
		stage.nextPack = Make<UIButton>("NextPack", stage);
		stage.prevPack = Make<UIButton>("PrevPack", stage);
		missions.stageScreens.Add(stage);
		stageObject.active = true;
		return missions;
	}

	/// <summary>
	/// Drops every handler of a static event (engine resets keep them): handlers left by earlier
	/// tests' objects would otherwise answer this test's events, and this test's would answer later ones.
	/// </summary>
	protected static void ClearStaticEvent (Type type, string name) {
		type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
	}
}
