/*
 * Runs battle flows end to end on a BattleScene and checks game state, PlayerPrefs, UI state names
 * and the captured Log and Errors. Each test loads a mission with BattleScene.Load. It then either
 * calls Start or adds a mode's own logic before the next Step, because the scene's Start runs on
 * that Step. Input comes from Engine's mouse state through Hold and Release, from button clicks,
 * or from direct calls on UnitControl and Scenario. LoadWithMines and Area prepare weapons and
 * spawn points. Most tests end by asserting that no errors were logged.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Issue 11: the battle jobs, each from its entry on the game's own code in a BattleScene.
/// </summary>
public class BattleTests : ShopTest {

	[Fact]
	public void BattleStartSpawnsTheRobotForEveryListenerThenRunsTheGameWithATimer () {
		BattleScene battle = BattleScene.Load("m01");
		// The view and the mode logic are added after Load and before the next Step, so their
		// Start runs in the same frame as the scene's. Start is never called, so starting the
		// scenario is left to the survival logic.
		battle.scenario.gameObject.AddComponent<SurvivalScenarioView>();
		SurvivalLogic logic = Make<SurvivalLogic>("Survival");
		logic.tag = "Enemy";
		logic.spawnScenarioEvent = Make<SpawnScenarioEvent>("Waves");
		// No waves, so no enemies take part and only the hero spawn is checked.
		logic.spawnScenarioEvent.waves = new SEDWave[0];
		logic.heroSpawnArea = Area(new Vector3(5, 0, 5));

		Engine.Step();

		Robot robot = battle.robot;
		Assert.Equal(new Vector3(5, 0, 5), robot.position);
		Assert.Contains(robot, battle.friendly.units);
		Assert.Equal(100 + 200 + 100 + 150, robot.armor.health);
		Assert.Equal("MGun", battle.ammo.primaryItem.name);
		Assert.Equal(1, battle.mission.playTimes);
		Assert.Contains("StartScenario", Log);
		// The intro is still showing, so the game is paused and no timer exists yet.
		Assert.Equal("StartScreen", battle.screen.currentState);
		Assert.True(Game.pause);
		Assert.Null(battle.scenario.timer);

		// Two seconds covers the one-second intro. The timer then holds about 2 − 1 = 1 s of play,
		// hence the range 0.9 to 1.1.
		Engine.Run(2f);

		Assert.Equal("Game", battle.screen.currentState);
		Assert.False(Game.pause);
		Assert.InRange(battle.scenario.timer.current, 0.9f, 1.1f);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void TheSticksMoveTheRobotAndItFiresOnlyOnceTheWeaponIsAimed () {
		BattleScene battle = BattleScene.Load("m01");
		battle.Start();
		Robot robot = battle.robot;
		UnitControlController controls = battle.hud.unitControlController;
		ItemAmmo ammo = battle.ammo.primaryItem.ammo;

		// A hold 50 pixels right of the move stick's centre for one second should carry the robot
		// along +x by 1 to 6 units.
		Hold(((UnitJoystickMove)controls.unitMoveControls[0]).moveJoystick, new Vector2(50, 0));
		Engine.Run(1f);
		Release();

		Assert.InRange(robot.position.x, 1f, 6f);
		Hold(((UnitJoystickAutoAim)controls.unitAimControls[0]).aimJoystick, new Vector2(0, -50));
		// Two frames into the hold the weapon is not yet aimed, so nothing has fired and the ammo
		// is still at 200.
		Assert.False(robot.weapon.aim);
		Assert.Equal(200, ammo.count);
		// After 0.6 s the aim is reached and one to three shots have used ammo.
		Engine.Run(0.6f);
		Assert.True(robot.weapon.aim);
		Assert.InRange(ammo.count, 197, 199);
		Release();
		// Once the stick is released the count stays put, so firing stops with the aim stick.
		Engine.Run(0.5f);
		Assert.InRange(ammo.count, 197, 199);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void AwayFromTheOriginTheAimStickAimsAlongItselfAndAtTheTargetItLocks () {
		BattleScene battle = BattleScene.Load("m01");
		// Starting at x 30 checks that the aim direction does not depend on the robot standing at
		// the origin.
		battle.Start(new Vector3(30, 0, 0));
		UIJoystick stick = ((UnitJoystickAutoAim)battle.hud.unitControlController.unitAimControls[0]).aimJoystick;
		Transform barrel = ((MultiGun)battle.robot.weapon).points[0];

		Hold(stick, new Vector2(0, 50));
		Engine.Run(0.6f);
		Assert.True(Vector3.Angle(barrel.forward, Vector3.forward) < 10f);
		Release();

		// The jeep sits 6 units along −z from the robot. Its speed of 0 keeps it there, and
		// AimTarget makes it something the auto-aim can lock onto.
		Unit jeep = BattleScene.EnemyPrefab("Jeep", 1000, 0).Instantiate(new Vector3(30, 0, -6), Quaternion.identity);
		jeep.movement.maxSpeed = 0;
		jeep.gameObject.AddComponent<AimTarget>();
		Hold(stick, new Vector2(0, -50));
		Engine.Run(0.6f);
		// Holding the stick down points both along the stick and at the jeep, so the barrel should
		// face −z.
		Assert.True(Vector3.Angle(barrel.forward, -Vector3.forward) < 10f);
		Release();
		Assert.Equal("", Errors);
	}

	/// <summary>
	/// A finger (the mouse) put down on the stick at that offset from its centre and held there.
	/// </summary>
	static void Hold (UIJoystick stick, Vector2 offset) {
		// The stick position is offset from the screen centre, so half the screen size is added to
		// get mouse coordinates. For example, a stick at x 200 on a 1024-wide screen with offset
		// 50 gives 200 + 50 + 512 = 762.
		Vector3 point = stick.position;
		Engine.mousePosition = new Vector3(point.x + offset.x + UnityEngine.Screen.width / 2f, point.y + offset.y + UnityEngine.Screen.height / 2f, 0);
		Engine.mouseButton = true;
		Engine.Step();
		Engine.Step();
	}

	static void Release () {
		// One frame with the button up lets the controls see the release.
		Engine.mouseButton = false;
		Engine.Step();
	}

	/// <summary>
	/// m01 with Mines as the special weapon, its mount dropping a mine at one point.
	/// </summary>
	static BattleScene LoadWithMines () {
		// Set before Load builds the player prefabs, so the loaded player takes Mines as the
		// special weapon.
		PlayerPrefs.SetString("SpecialWeapon", "Mines");
		BattleScene battle = BattleScene.Load("m01");
		RobotMountMines mines = (RobotMountMines)ShopData.current.FindItem("Mines").use.robotMount;
		// The mount needs a drop point and a Mine prefab before Start spawns the robot that uses
		// it.
		mines.points = new Transform[] { new GameObject("Drop").transform };
		mines.mountPrefab = BattleScene.Prefab<Mount>("Mine");
		return battle;
	}

	[Fact]
	public void FiringSpendsTheItemsAmmoAndTheBuyBarRefillsItForCash () {
		BattleScene battle = LoadWithMines();
		battle.Start();
		MultiGun gun = (MultiGun)battle.robot.weapon;
		UnitControl control = battle.player.GetComponent<UnitControl>();
		Item primary = battle.ammo.primaryItem;

		// Two fire calls in one frame spend a single round, 200 → 199, because the 0.2 s cooldown
		// blocks the second.
		control.UnitFire(true);
		control.UnitFire(true);

		Assert.Equal(10f, gun.use.damage);
		Assert.Equal(0.2f, gun.use.cooldown, 3);
		Assert.Equal(199, primary.ammo.count);
		Assert.Equal("199", battle.hud.ammoBar.primaryItemButton.content.GetComponentInChildren<UIText>().text);

		// Using the special leaves two mines in the saved count. It places a mine of damage 100 at
		// the robot and disables the button until the cooldown passes, which the 1.1 s run covers.
		Click(battle.hud.ammoBar.specialItemButton);

		Assert.Equal(2, PlayerPrefs.GetInt("Mines.ammo"));
		Mount mine = (Mount)UnityEngine.Object.FindObjectOfType(typeof(Mount));
		Assert.Equal(100f, mine.damage);
		Assert.Equal(battle.robot.position, mine.position);
		Assert.True(battle.hud.ammoBar.specialItemButton.disable);
		Engine.Run(1.1f);
		Assert.False(battle.hud.ammoBar.specialItemButton.disable);
		// The buy bar stays hidden while ammo is full. Dropping the count to 2 makes it show with
		// no frame stepped.
		Assert.False(battle.hud.ammoBarPrimary.show);
		primary.ammo.count = 2;
		Assert.True(battle.hud.ammoBarPrimary.show);

		// Buying refills the primary to 200 and takes 50 from the starting 1000 cash.
		Click(battle.hud.ammoBarPrimary.button);

		Assert.Equal(200, primary.ammo.count);
		Assert.Equal(1000 - 50, PlayerPrefs.GetInt("Cash"));
		Assert.False(battle.hud.ammoBarPrimary.show);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void CriticalArmorOffersARepairForTheLevelsCostAndOKPaysAndRevives () {
		BattleScene battle = BattleScene.Load("m01");
		battle.Start();
		Robot robot = battle.robot;

		// A hit equal to the full health makes the armor critical, so the repair offer appears and
		// pauses the game.
		robot.Hit(new Damage(robot.armor.health));

		Assert.Equal("Repair", battle.screen.currentState);
		Assert.True(Game.pause);
		Assert.Equal("50", battle.repairScreen.moneyPriceView.countText.text);
		Assert.Equal("1000", battle.repairScreen.moneyTotalView.countText.text);

		// OK pays the 50 shown as the price, 1000 → 950, restores the armor to full and resumes
		// play.
		Click(battle.repairScreen.okButton);

		Assert.Equal(950, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(1f, robot.armor.rate);
		Assert.Equal("Game", battle.screen.currentState);
		Assert.False(Game.pause);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void AWinSavesTheMissionPaysItsRewardAndShowsLevelupThenStatistics () {
		BattleScene battle = BattleScene.Load("m01");
		battle.Start();

		// The scenario is won first and the robot's death comes after. The 3.1 s run reaches the
		// result screens.
		battle.scenario.FinishScenario(true);
		battle.robot.Die();
		Engine.Run(3.1f);

		Assert.True(battle.mission.complete);
		Assert.Equal(100, PlayerPrefs.GetInt("Exp"));
		Assert.Equal(2, PlayerInfo.current.level.value);
		Assert.Equal(1000 + 300 + 300, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(1, AppVersion.completedMissions);
		Assert.Equal("Levelup", battle.screen.currentState);
		Assert.True(Game.pause);

		Click(battle.levelup.okButton);

		Assert.Equal("Statistics", battle.screen.currentState);
		Assert.Equal("+300", battle.statistics.rewardCashText.text);
		// OK on Statistics shows Loading and asks for the Menu scene. Load's scene loader only
		// logs this and builds nothing.
		Click(battle.statistics.okButton);
		Assert.Equal("Loading", battle.screen.currentState);
		Assert.Contains("Load scene Menu", Log);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void AFinishDuringTheStartScreenIsHeardWithATimeOfZero () {
		BattleScene battle = BattleScene.Load("m01");
		// StartScenario is called without running the intro, so the finish arrives while
		// StartScreen still shows.
		Engine.Step();
		battle.scenario.StartScenario(Vector3.zero);

		battle.scenario.FinishScenario(false);
		// The 4.2 s run passes both the intro and the result delay, and the timer stays at 0
		// because no play time ran.
		Engine.Run(4.2f);

		Assert.Equal("Statistics", battle.screen.currentState);
		Assert.Equal(0f, battle.scenario.timer.current);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void ALevelupWithoutAnUnlockHidesTheItemOfAnEarlierOne () {
		BattleScene battle = BattleScene.Load("m01");
		battle.Start();
		Money reward = new Money(Money.Type.Cash, 300);
		battle.levelup.Setup(2, reward, ShopData.current.FindItem("Cannon"));
		battle.screen.Show("Levelup");
		Assert.True(battle.levelup.itemView.show);
		battle.screen.Show("Game");

		// A second Setup with no item must hide the item view that the first Setup showed.
		battle.levelup.Setup(3, reward, null);
		battle.screen.Show("Levelup");

		Assert.False(battle.levelup.itemView.show);
		Assert.False(battle.levelup.rewardText.show);
	}

	[Fact]
	public void ARespawnedRobotCoolsDownAgainFiresItsSpecialOnceAndCountsAKillOnce () {
		BattleScene battle = LoadWithMines();
		battle.Start();
		// 1.1 s passes the intro before a second hero is spawned.
		Engine.Run(1.1f);

		battle.heroSpawner.SpawnHero(new Vector3(5, 0, 0), Quaternion.identity);
		Engine.Step();

		// Right after the respawn the special's progress bar is near full again, and the 1.1 s run
		// lets the button be used.
		Assert.InRange(battle.hud.ammoBar.specialWeaponProgress.progress, 0.9f, 1f);
		Engine.Run(1.1f);
		Click(battle.hud.ammoBar.specialItemButton);
		Assert.Equal(2, PlayerPrefs.GetInt("Mines.ammo"));
		// The kill comes from a direct Hit. The frags leaderboard must count it once even though
		// two heroes have been spawned.
		Unit jeep = BattleScene.EnemyPrefab("Jeep", 120, 10).Instantiate(new Vector3(0, 0, -8), Quaternion.identity);
		Engine.Step();
		jeep.Hit(new Damage(120));
		battle.scenario.FinishScenario(true);
		Engine.Run(3.1f);
		Assert.Equal(1, battle.fragsLeaderboard.score);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void AWaveSpawnsAnEnemyThatShootsAndSlowsTheRobotAndItsKillGivesExp () {
		// A fixed seed makes the random spawn choices repeat on every run.
		UnityEngine.Random.seed = 11;
		BattleScene battle = BattleScene.Load("m01");
		battle.enemySpawner.units = new Unit[] { BattleScene.EnemyPrefab("Jeep", 120, 10) };
		SpawnScenarioEvent waves = Make<SpawnScenarioEvent>("Waves");
		waves.tag = "Enemy";
		waves.spawnAreas = new SpawnArea[] { Area(new Vector3(0, 0, -8)) };
		// One wave with one package, one spawner and one unit of count 1 spawns exactly one jeep.
		SEDPackage package = new SEDPackage();
		package.spawners = new SEDSpawner[] { new SEDSpawner() };
		package.spawners[0].units = new SEDUnit[] { new SEDUnit() };
		package.spawners[0].units[0].count = 1;
		waves.waves = new SEDWave[] { new SEDWave() };
		waves.waves[0].packages = new SEDPackage[] { package };
		// The buff is added to the prefab before Start, so the spawned robot carries it with
		// effect speed 2.
		SlowingBuff slowing = battle.robotPrefab.gameObject.AddComponent<SlowingBuff>();
		slowing.unit = battle.robotPrefab;
		slowing.effectSpeed = 2f;
		battle.Start();
		float hitSpeed = 0;
		// Records the robot's max speed at the moment it is hit.
		battle.robot.onHit += t => hitSpeed = battle.robot.movement.maxSpeed;

		Engine.Run(4f);

		Unit jeep = (Unit)battle.enemy.units[0];
		Assert.Same(battle.general, jeep.GetComponent<Soldier>().commander);
		// At least one 10-damage shot against health 100 + 200 + 100 + 150 = 550 lowers the rate
		// to at most 1 − 10/550, with 0.001 of slack.
		Assert.InRange(battle.robot.armor.rate, 0f, 1f - 10f / 550f + 0.001f);
		Assert.Equal(2f, hitSpeed);
		int exp = PlayerPrefs.GetInt("Exp", 0);

		// The kill removes the jeep from its fraction, deactivates it and adds 3 exp.
		jeep.Hit(new Damage(120));

		Assert.Empty(battle.enemy.units);
		Assert.False(jeep.gameObject.active);
		Assert.Equal(exp + 3, PlayerPrefs.GetInt("Exp"));
		battle.scenario.FinishScenario(true);
		Engine.Run(3.1f);
		Assert.Equal(1, battle.fragsLeaderboard.score);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void ADroppedCashBonusAndASpeedBuffArePickedUpInRangeAndTheBuffEnds () {
		BattleScene battle = BattleScene.Load("m01");
		Unit jeep = BattleScene.EnemyPrefab("Jeep", 120, 10);
		TargetDrop drop = jeep.gameObject.AddComponent<TargetDrop>();
		drop.target = jeep;
		MoneyBonus cash = BattleScene.Prefab<MoneyBonus>("CashBonus");
		cash.range = 3;
		cash.effect = BattleScene.Prefab<Effect>("Pickup");
		// Adds the cash bonus to the jeep's drops. The speed bonus below is placed in the scene by
		// hand instead.
		drop.bonusDrops = new BonusDrop[] { new BonusDrop(cash, 1f, 0.5f) };
		SpeedBuffBonus speed = BattleScene.Prefab<SpeedBuffBonus>("SpeedBonus");
		speed.range = 3;
		speed.rate = 1.5f;
		speed.forceLock = true;
		speed.effect = cash.effect;
		battle.Start();
		// The jeep stands 2 units from the robot at the origin, inside the bonus range of 3, so
		// its drop is picked up one frame after the kill.
		Unit enemy = jeep.Instantiate(new Vector3(0, 0, 2), Quaternion.identity);
		Engine.Step();

		enemy.Hit(new Damage(120));
		Engine.Step();

		Assert.Equal(1000 + 60, PlayerPrefs.GetInt("Cash"));
		GameMessage message = (GameMessage)UnityEngine.Object.FindObjectOfType(typeof(GameMessage));
		Assert.Equal(LocalizationManager.GetCommonDataByKey("cash").title + " +60", message.textView.text);
		Assert.False(UnityEngine.Object.FindObjectOfType(typeof(MoneyBonus)) != null);
		// Placed 2 units from the robot, inside range 3. Picking it up raises max speed 5 × 1.5 =
		// 7.5, and after the 10.1 s run it is back at 5.
		speed.Instantiate(new Vector3(2, 0, 0), Quaternion.identity);
		Engine.Step();
		Assert.Equal(7.5f, battle.robot.movement.maxSpeed);
		Engine.Run(10.1f);
		Assert.Equal(5f, battle.robot.movement.maxSpeed);
		battle.scenario.FinishScenario(false);
		Engine.Run(3.1f);
		Assert.Equal("60", battle.statistics.moneyText.text);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void TheTutorialRunsItsStepsInOrderThenGrantsItsItemsAndCompletesM00 () {
		BattleScene battle = BattleScene.Load("m00");
		// The hint screen is created under the scene's UIManager, found by its tag.
		TutorialScreen hints = Scenes.ScreenElement<TutorialScreen>("TutorialScreen", GameObject.FindWithTag("UIManager").GetComponent<UIManager>());
		hints.stateIndicator = Make<UIIndicator>("Hints", hints.view);
		TutorialScenario tutorial = Make<TutorialScenario>("Tutorial");
		tutorial.heroSpawnArea = Area(Vector3.zero);
		TutorialTaskLearnToMove move = Make<TutorialTaskLearnToMove>("Move", tutorial);
		move.textKey = "tutorial_move";
		move.screen = hints;
		move.joystickAnimation = move.gameObject.AddComponent<Animation>();
		TutorialTaskLearnToShoot shoot = Make<TutorialTaskLearnToShoot>("Shoot", tutorial);
		shoot.screen = hints;
		shoot.joystickAnimation = move.joystickAnimation;
		TutorialTaskComplete complete = Make<TutorialTaskComplete>("Complete", tutorial);
		complete.itemNames = new string[] { "Mines" };
		// The tasks run in list order: move, then shoot, then complete.
		tutorial.states = new System.Collections.Generic.List<ScenarioTask> { move, shoot, complete };
		tutorial.itemNames = new string[] { "Cannon" };
		Make<TutorialLog>("TutorialLog").tutorialScenario = tutorial;
		// After 2.1 s exactly one robot exists, so only the tutorial spawned a hero.
		Engine.Run(2.1f);
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(Robot)));

		Assert.Equal("Use the left stick to move.", battle.hud.scenarioStatusText.text);
		Assert.Equal((int)TutorialScreen.Type.Move, hints.stateIndicator.state);
		UnitControl control = battle.player.GetComponent<UnitControl>();
		control.UnitMove(new Vector3(0, 0, 10));
		Engine.Run(3f);
		Assert.Equal((int)TutorialScreen.Type.Shoot, hints.stateIndicator.state);
		// Three shots spaced 0.3 s apart finish the shoot task.
		for (int i = 0; i < 3; i++) {
			control.UnitFire(true);
			Engine.Run(0.3f);
		}
		Engine.Run(2.5f);
		// The completion task grants Mines first. The tutorial's own item, Cannon, is granted and
		// equipped only when the mission completes.
		Assert.Equal("Mines", PlayerPrefs.GetString("SpecialWeapon"));
		Engine.Run(4f);

		Assert.True(battle.mission.complete);
		Assert.Equal("Cannon", PlayerPrefs.GetString("PrimaryWeapon"));
		Assert.True(ShopData.current.FindItem("Cannon").buy.purchased);
		Assert.Equal("Statistics", battle.screen.currentState);
		Assert.Contains("Flurry: TutorialStageEnded {StageIndex=2}", Log);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void CancellingTheRepairKillsTheRobotTheMissionFailsAndGameOverRestartsIt () {
		BattleScene battle = BattleScene.Load("m01");
		battle.Start();
		Robot robot = battle.robot;
		robot.Hit(new Damage(robot.armor.health));

		// Cancel kills the robot: it is deactivated, the player loses its unit and the screen
		// shows nothing.
		Click(battle.repairScreen.cancelButton);

		Assert.False(robot.gameObject.active);
		Assert.Null(battle.player.unit);
		Assert.Equal("None", battle.screen.currentState);
		Assert.Contains("Flurry: PlayerKilled", Log);
		// A win reported after the hero's death still ends as a failure, with no exp and no
		// completed mission.
		battle.scenario.FinishScenario(true);
		Engine.Run(3.1f);
		Assert.DoesNotContain("Flurry: MissionComplete", Log);
		Assert.Equal("Statistics", battle.screen.currentState);
		Assert.Equal(LocalizationManager.GetCommonDataByKey("mission_failed_text").title, battle.statistics.titleRText.text);
		Assert.False(battle.mission.complete);
		Assert.Equal(0, PlayerPrefs.GetInt("Exp", 0));
		// Restart stores the mission name and reloads its battle scene, which Load's loader only
		// logs.
		GameOver gameOver = Make<GameOver>("GameOver");
		gameOver.button = Scenes.Button("Restart", battle.statistics, 100);
		gameOver.button.Register();
		Click(gameOver.button);
		Assert.Equal("m01", PlayerPrefs.GetString("MissionName"));
		Assert.Contains("Load scene Battle1", Log);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void ShortOfMoneyTheRepairAndTheAmmoPurchaseOpenTheCashShop () {
		// With 10 cash and Discounts(10) set, both the repair and the ammo purchase cost more than
		// the player has.
		PlayerPrefs.SetInt("Cash", 10);
		Discounts(10);
		BattleScene battle = BattleScene.Load("m01");
		WaitingScreen waiting;
		CashShopScreen shop = CashShop(GameObject.FindWithTag("UIManager").GetComponent<UIManager>(), out waiting);
		// States are replaced before the first Step after Load, as SetState requires. WaitingCash
		// shows the shop together with the waiting screen.
		battle.SetState("CashShop", shop);
		battle.SetState("WaitingCash", shop, waiting);
		battle.Start();
		Robot robot = battle.robot;
		robot.Hit(new Damage(robot.armor.health));

		// OK with too little cash opens the cash shop without paying or repairing.
		Click(battle.repairScreen.okButton);

		Assert.Equal("CashShop", battle.screen.currentState);
		Assert.Equal(0f, robot.armor.rate);
		Assert.Equal(10, PlayerPrefs.GetInt("Cash"));
		// Back from the shop returns to the repair offer it came from.
		Click(shop.backButton);
		Assert.Equal("Repair", battle.screen.currentState);
		Click(battle.repairScreen.okButton);
		Click(shop.backButton);
		Click(battle.repairScreen.cancelButton);

		PlayerPrefs.SetInt("Cash", 10);
		battle.screen.Show("Game");
		battle.ammo.primaryItem.ammo.count = 1;
		// Buying ammo short of cash also opens the paused cash shop and leaves the count at 1.
		Click(battle.hud.ammoBarPrimary.button);

		Assert.Equal("CashShop", battle.screen.currentState);
		Assert.True(Game.pause);
		Assert.Equal(1, battle.ammo.primaryItem.ammo.count);
		Assert.Equal("", Errors);
	}

	/// <summary>
	/// A spawn area without points: it gives its own position.
	/// </summary>
	static SpawnAreaPoint Area (Vector3 position) {
		SpawnAreaPoint area = Make<SpawnAreaPoint>("Area");
		// With no spawn points the area falls back to its own position.
		area.spawnPoints = new SpawnPoint[0];
		area.position = position;
		return area;
	}
}
