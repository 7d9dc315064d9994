using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A battle scene (Battle1..4) as its scene file holds it, loaded through the engine's level load
/// (every Awake once the whole scene exists): Prefabs' PlayerInfo/ShopData/Campaign and the
/// GameMessenger prefabs; the mission (the Campaign's copy, as MissionLoader leaves it); the UI with
/// the states StartScreen, Game (HUD), Pause, Repair, CashShop, None, Levelup, Statistics, Loading;
/// the HUD tagged "HUD" with its ammo bars and UnitControlController (move stick at x -200, auto-aim
/// stick at x 200, 200x200); "Friendly"/"Enemy" fractions; the "Enemy" General and UnitSpawnerByID;
/// Scenario; HeroSpawner with the robot prefab; the Player tagged "Player" with UnitControl,
/// PlayerScore, RobotConfigurator, a child AimManager (AmmoController and RepairController join in
/// their Awake); FragsController; AchievementsController with the MoneyCash and Frags leaderboards;
/// SoundManager; SceneResources. Nothing starts the mission: a mode's logic (or Start) does.
/// Use: <c>BattleScene b = BattleScene.Load("m01"); b.Start();</c> then Engine.Step/Run.
/// </summary>
public class BattleScene {

	public MissionInfo mission;
	public UIScreen screen;
	public HUD hud;
	public StartScreen startScreen;
	public RepairScreen repairScreen;
	public Levelup levelup;
	public Statistics statistics;
	/// <summary>Shown by "CashShop"; a plain screen element standing where the shop is.</summary>
	public UIScreenElement cashShop;
	public Scenario scenario;
	/// <summary>The "Enemy" General (no control points) that the enemy spawners join.</summary>
	public General general;
	/// <summary>The "Enemy" UnitSpawnerByID; give it units (EnemyPrefab) before they are spawned.</summary>
	public UnitSpawnerByID enemySpawner;
	public HeroSpawner heroSpawner;
	public Fraction friendly;
	public Fraction enemy;
	public Player player;
	public PlayerScore score;
	public AmmoController ammo;
	public RepairController repair;
	public FragsController frags;
	public FragsLeaderboard fragsLeaderboard;

	/// <summary>The robot prefab the HeroSpawner spawns (an asset, out of the scene).</summary>
	public Robot robotPrefab;

	/// <summary>The spawned robot (null before Start and after its death).</summary>
	public Robot robot {
		get { return player.unit as Robot; }
	}

	/// <summary>
	/// Builds the prefabs, then loads the scene for the mission ("m00".."m04"), stepping one frame
	/// so that it is in place and awake (Start has not run yet: it runs on the next Step). Later
	/// level loads (Menu, a restart) only log "Load scene &lt;name&gt;" and build nothing.
	/// </summary>
	public static BattleScene Load (string missionName) {
		Prefabs.PlayerInfo();
		Prefabs.ShopData();
		Prefabs.Campaign();
		Message("ScreenMessage");
		Message("GameMessage");
		BattleScene battle = new BattleScene();
		bool built = false;
		Engine.sceneLoader = name => {
			Debug.Log("Load scene " + name);
			if (!built)
				battle.Create(missionName);
			built = true;
		};
		Application.LoadLevelAsync("Battle");
		Engine.Step();
		return battle;
	}

	/// <summary>
	/// What a mode's logic does: StartScenario with the robot at point; then runs the frames of the
	/// "StartScreen" intro (1 s, game paused) until the "Game" state shows.
	/// </summary>
	public void Start (Vector3 point) {
		Engine.Step();
		scenario.StartScenario(point);
		Engine.Run(1.1f);
	}

	public void Start () {
		Start(Vector3.zero);
	}

	/// <summary>
	/// Puts these elements in the named state instead of what it held, or adds the state, e.g. a
	/// full CashShopScreen in "CashShop" (call before the first Step after Load).
	/// </summary>
	public void SetState (string name, params UIScreenElement[] elements) {
		List<UIScreen.State> states = new List<UIScreen.State>(screen.states);
		foreach (UIScreen.State state in states.FindAll(each => each.name == name)) {
			foreach (UIScreenElement element in state.elements)
				element.show = System.Array.IndexOf(elements, element) >= 0;
		}
		states.RemoveAll(state => state.name == name);
		states.Add(new UIScreen.State(name, elements));
		screen.states = states.ToArray();
	}

	/// <summary>
	/// An enemy soldier prefab (asset) tagged "Enemy" on the hittable layer 15 (collider radius 1):
	/// Unit of that health with a RallyPointMovement, a MachineGun (range 10, 1 s reload) aimed by a
	/// SmoothWeaponAim turret, firing a "Bullet" Mount of that damage from 1.5 ahead of the turret, a UnitView, a Soldier driven by a
	/// BotJeepAttackBehaviour, and a unit FragScore.
	/// </summary>
	public static Unit EnemyPrefab (string name, float health, float damage) {
		GameObject go = Prefab(name);
		go.tag = "Enemy";
		Unit unit = go.AddComponent<Unit>();
		unit.armor.health = health;
		unit.movement = go.AddComponent<RallyPointMovement>();
		MachineGun gun = go.AddComponent<MachineGun>();
		gun.damage = damage;
		GameObject turret = new GameObject("Turret");
		turret.transform.parent = go.transform;
		gun.aimBehaviour = turret.AddComponent<SmoothWeaponAim>();
		gun.point = new GameObject("Muzzle").transform;
		gun.point.parent = turret.transform;
		gun.point.localPosition = new Vector3(0, 0, 1.5f);
		GameObject bullet = Prefab("Bullet");
		gun.mount = bullet.AddComponent<Mount>();
		gun.mount.speed = 20f;
		SphereCollider bulletCollider = bullet.AddComponent<SphereCollider>();
		bulletCollider.radius = 0.2f;
		bulletCollider.isTrigger = true;
		Register(bullet);
		unit.weapon = gun;
		unit.view = go.AddComponent<UnitView>();
		go.AddComponent<Soldier>().defaultBehaviour = go.AddComponent<BotJeepAttackBehaviour>();
		go.AddComponent<FragScore>().type = FragsController.FragType.Unit;
		Hittable(go);
		Register(go);
		return unit;
	}

	/// <summary>
	/// An inactive object to build a prefab on (no Awake meanwhile); then Register it.
	/// </summary>
	static GameObject Prefab (string name) {
		GameObject go = new GameObject(name);
		go.active = false;
		return go;
	}

	/// <summary>
	/// The built tree leaves the scene as the prefab (asset) of its name.
	/// </summary>
	static void Register (GameObject go) {
		Engine.RegisterPrefab(go.name, go);
		go.active = true;
	}

	/// <summary>
	/// A prefab (asset) of that name with the component on it.
	/// </summary>
	public static T Prefab<T> (string name) where T : Component {
		GameObject go = Prefab(name);
		T component = go.AddComponent<T>();
		Register(go);
		return component;
	}

	static void Hittable (GameObject go) {
		go.layer = 15;
		go.AddComponent<SphereCollider>().radius = 1f;
	}

	void Create (string missionName) {
		new GameObject("SceneResources").AddComponent<SceneResources>();
		Campaign.Find().LoadMission(missionName);
		mission = Game.currentMission;
		Scenes.Localization();
		Tagged<SoundManager>("SoundManager", "SoundManager");
		AchievementsController achievements = Tagged<AchievementsController>("AchievementsController", "AchievementsController");
		achievements.achievements = new Achievement[0];
		fragsLeaderboard = Make<FragsLeaderboard>("Frags", achievements);
		achievements.leaderboards = new Leaderboard[] { Make<MoneyLeaderboard>("MoneyCash", achievements), fragsLeaderboard };
		frags = Tagged<FragsController>("FragsController", "FragsController");
		friendly = Tagged<Fraction>("Friendly", "Friendly");
		enemy = Tagged<Fraction>("Enemy", "Enemy");
		friendly.enemy = enemy;
		enemy.enemy = friendly;
		general = Tagged<General>("General", "Enemy");
		general.fraction = enemy;
		general.spawners = new List<UnitSpawner>();
		general.controlPoints = new ControlPoint[0];
		enemySpawner = Tagged<UnitSpawnerByID>("EnemySpawner", "Enemy");
		enemySpawner.units = new Unit[0];
		scenario = Make<Scenario>("Scenario", null);
		robotPrefab = RobotPrefab();
		heroSpawner = Tagged<HeroSpawner>("HeroSpawner", "Friendly");
		heroSpawner.unit = robotPrefab;
		CreateUI();

		GameObject playerObject = new GameObject("Player");
		playerObject.tag = "Player";
		player = playerObject.AddComponent<Player>();
		player.listeners = new List<PlayerListener>();
		playerObject.AddComponent<UnitControl>();
		score = playerObject.AddComponent<PlayerScore>();
		playerObject.AddComponent<RobotConfigurator>();
		player.listeners.Add(Make<AimManager>("AimManager", player));
		ammo = Make<AmmoController>("AmmoController", null);
		ammo.hud = hud;
		repair = Make<RepairController>("RepairController", null);
		repair.view = repairScreen;
	}

	static Robot RobotPrefab () {
		GameObject go = Prefab("Robot");
		go.tag = "Friendly";
		Robot robot = go.AddComponent<Robot>();
		robot.movement = go.AddComponent<RallyPointMovement>();
		MultiGun gun = go.AddComponent<MultiGun>();
		GameObject torso = new GameObject("Torso");
		torso.transform.parent = go.transform;
		GameObject barrel = new GameObject("Barrel");
		barrel.transform.parent = torso.transform;
		gun.points = new Transform[] { barrel.transform };
		gun.aimBehaviour = torso.AddComponent<RobotWeaponAim>();
		((RobotWeaponAim)gun.aimBehaviour).weapons = new Transform[] { barrel.transform };
		robot.weapon = gun;
		robot.view = go.AddComponent<RobotView>();
		Hittable(go);
		Register(go);
		return robot;
	}

	void CreateUI () {
		UIManager manager = Scenes.UI();
		hud = Scenes.ScreenElement<HUD>("HUD", manager);
		hud.gameObject.tag = "HUD";
		hud.pauseButton = Scenes.Button("Pause", hud, 200);
		hud.anim = Make<UIAnimation>("HUDAnim", hud);
		hud.scenarioStatusText = Make<UIText>("Status", hud);
		hud.ammoBar = Make<AmmoBar>("AmmoBar", hud);
		hud.ammoBar.primaryItemButton = ItemButton("Primary", hud, -150);
		hud.ammoBar.specialItemButton = ItemButton("Special", hud, -100);
		hud.ammoBar.specialWeaponProgress = Make<UIProgressBar>("Progress", hud.ammoBar);
		hud.unitControlController = Make<UnitControlController>("Controls", hud.view);
		hud.unitControlController.size = new Vector2(Screen.width, Screen.height);
		hud.unitControlController.clear = true;
		UnitJoystickMove move = Make<UnitJoystickMove>("JoystickMove", hud.unitControlController);
		move.moveJoystick = Joystick("MoveStick", hud.unitControlController, -200);
		UnitJoystickAutoAim aim = Make<UnitJoystickAutoAim>("JoystickAim", hud.unitControlController);
		aim.aimJoystick = Joystick("AimStick", hud.unitControlController, 200);
		GameObject crosshair = Prefab("Crosshair");
		aim.crosshairPrefab = crosshair.AddComponent<Crosshair>();
		aim.crosshairPrefab.effectAnimation = crosshair.AddComponent<Animation>();
		Register(crosshair);
		hud.unitControlController.unitMoveControls = new UnitMoveControl[] { move };
		hud.unitControlController.unitAimControls = new UnitAimControl[] { aim };
		hud.ammoBarPrimary = BuyBar("BuyPrimary", manager, hud, 100);
		hud.ammoBarSpecial = BuyBar("BuySpecial", manager, hud, 150);

		startScreen = Scenes.ScreenElement<StartScreen>("StartScreen", manager);
		startScreen.anim = Make<UIAnimation>("Intro", startScreen);
		repairScreen = Scenes.ScreenElement<RepairScreen>("Repair", manager);
		repairScreen.moneyPriceView = Money("Price", repairScreen);
		repairScreen.moneyTotalView = Money("Total", repairScreen);
		repairScreen.okButton = Scenes.Button("OK", repairScreen, -50);
		repairScreen.cancelButton = Scenes.Button("Cancel", repairScreen, 0);
		repairScreen.freeMoneyButton = Scenes.Button("FreeMoney", repairScreen, 50);
		levelup = Scenes.ScreenElement<Levelup>("Levelup", manager);
		levelup.levelText = Make<UIText>("Level", levelup);
		levelup.rewardView = Money("Reward", levelup);
		levelup.rewardText = Make<UIText>("RewardText", levelup);
		levelup.itemView = TextView("Item", levelup);
		levelup.okButton = Scenes.Button("OK", levelup, 0);
		statistics = Scenes.ScreenElement<Statistics>("Statistics", manager);
		string[] texts = { "TitleL", "TitleR", "Time", "Kills", "Money", "RewardCash", "RewardExp" };
		UIText[] fields = new UIText[texts.Length];
		for (int i = 0; i < texts.Length; i++)
			fields[i] = Make<UIText>(texts[i], statistics);
		statistics.titleLText = fields[0];
		statistics.titleRText = fields[1];
		statistics.timeText = fields[2];
		statistics.killsText = fields[3];
		statistics.moneyText = fields[4];
		statistics.rewardCashText = fields[5];
		statistics.rewardExpText = fields[6];
		statistics.reward = Make<UIContainer>("Reward", statistics);
		statistics.okButton = Scenes.Button("OK", statistics, 0);
		statistics.completeAnimation = Make<UIAnimation>("Complete", statistics);
		statistics.failAnimation = Make<UIAnimation>("Fail", statistics);
		cashShop = Scenes.ScreenElement<UIScreenElement>("CashShop", manager);
		UIScreenElement pause = Scenes.ScreenElement<UIScreenElement>("PauseMenu", manager);

		screen = new GameObject("UIScreen").AddComponent<UIScreen>();
		screen.states = new UIScreen.State[] {
			new UIScreen.State("StartScreen", startScreen),
			new UIScreen.State("Game", hud),
			new UIScreen.State("Pause", pause),
			new UIScreen.State("Repair", repairScreen),
			new UIScreen.State("CashShop", cashShop),
			new UIScreen.State("None"),
			new UIScreen.State("Levelup", levelup),
			new UIScreen.State("Statistics", statistics),
			new UIScreen.State("Loading", Scenes.ScreenElement<UIScreenElement>("Loading", manager))
		};
	}

	/// <summary>
	/// A 200x200 joystick x pixels from the centre, with its knob view.
	/// </summary>
	static UIJoystick Joystick (string name, Component parent, float x) {
		UIJoystick stick = Make<UIJoystick>(name, parent);
		stick.transform.localPosition = new Vector3(x, 0, 0);
		stick.size = new Vector2(200, 200);
		UIJoystickViewMove view = Make<UIJoystickViewMove>("Knob", stick);
		view.background = Make<UIView>("Background", view);
		stick.view = view;
		return stick;
	}

	static UIButtonCustom ItemButton (string name, UIScreenElement parent, float y) {
		UIButtonCustom button = Make<UIButtonCustom>(name, parent.view);
		button.transform.localPosition = new Vector3(0, y, 0);
		button.size = new Vector2(40, 40);
		button.content = TextView("Content", button);
		return button;
	}

	static UICTextView TextView (string name, Component parent) {
		UICTextView view = Make<UICTextView>(name, parent);
		view.iconView = Make<UIView>("Icon", view);
		view.titleText = Make<UIText>("Title", view);
		return view;
	}

	/// <summary>
	/// A buy bar inside the HUD: it shows and hides with it, then UpdateView decides.
	/// </summary>
	static AmmoBuyBar BuyBar (string name, UIManager manager, HUD hud, float y) {
		AmmoBuyBar bar = Scenes.ScreenElement<AmmoBuyBar>(name, manager);
		bar.transform.parent = hud.transform;
		((UILayer)bar.view).clear = true;
		bar.button = Scenes.Button("Buy", bar, y);
		bar.money = Money("Price", bar);
		return bar;
	}

	static UICMoney Money (string name, Component parent) {
		UICMoney money = Make<UICMoney>(name, parent);
		money.countText = Make<UIText>("Count", money);
		money.typeIndicator = Make<UIIndicator>("Type", money);
		return money;
	}

	static void Message (string name) {
		GameObject go = Prefab(name);
		GameMessage message = go.AddComponent<GameMessage>();
		message.textView = Make<UIText>("Text", message);
		message.time = 1f;
		Register(go);
	}

	static T Tagged<T> (string name, string tag) where T : Component {
		T component = Make<T>(name, null);
		component.gameObject.tag = tag;
		return component;
	}

	static T Make<T> (string name, Component parent) where T : Component {
		T component = new GameObject(name).AddComponent<T>();
		if (parent != null)
			component.transform.parent = parent.transform;
		return component;
	}
}
