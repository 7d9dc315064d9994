/*
 * Battle tests that each load mission m01 into a BattleScene, wire extra game components in by
 * hand and then drive frames through Engine. Input is faked by setting Engine.axes,
 * Engine.acceleration, Engine.mousePosition and Engine.mouseButton, and time advances by
 * Engine.Step (one frame) or Engine.Run (seconds). Each test checks positions, ammo counts, armour
 * rates and aim state after known spans of time, and each ends by requiring Errors to be empty.
 * Parts the scene must see at start are made before battle.Start; a control scheme swapped in
 * later is always followed by controls.Setup. Static helpers at the end build still targets, bots,
 * bonus prefabs, spawn areas, the drop pod and taps.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Issue 11, the rest of jobs 2, 5 and 6: the other control schemes, spawners, commanders, bot
/// behaviours and bonuses, each in a BattleScene on the game's own code.
/// </summary>
public class BattleMoreTests : GameTest {

	[Fact]
	public void KeyboardAndTiltMoveTheRobotAndStopItWhenLetGo () {
		BattleScene battle = BattleScene.Load("m01");
		UnitControlController controls = battle.hud.unitControlController;
		UnitMoveKeyboard keyboard = Make<UnitMoveKeyboard>("Keyboard", controls);
		// The keyboard reuses the joystick of the scene's first move control, so it must be read
		// before unitMoveControls is replaced below.
		keyboard.moveJoystick = ((UnitJoystickMove)controls.unitMoveControls[0]).moveJoystick;
		UnitAccelerometerMove tilt = Make<UnitAccelerometerMove>("Tilt", controls);
		tilt.accelerometer = Make<Accelerometer>("Accelerometer", tilt);
		controls.unitMoveControls = new UnitMoveControl[] { keyboard };
		// Set before Start; the tilt check further down expects the robot to stay put while the
		// value still equals this one.
		Engine.acceleration = new Vector3(-0.7f, 0f, -0.7f);
		battle.Start();
		Robot robot = battle.robot;

		// Full right on the horizontal axis for one second, then released; the robot must end 0.5
		// to 6 units along x and not drift in the next half second (compared to 2 decimals).
		Engine.axes["Horizontal"] = 1f;
		Engine.Run(1f);
		Engine.axes.Clear();
		Engine.Run(0.5f);

		Assert.InRange(robot.position.x, 0.5f, 6f);
		float stopped = robot.position.x;
		Engine.Run(0.5f);
		Assert.Equal(stopped, robot.position.x, 2);

		// Replacing the array alone does not switch schemes; Setup applies it, after which the
		// keyboard's delegate is expected to be null.
		controls.unitMoveControls = new UnitMoveControl[] { tilt };
		controls.Setup();
		Engine.Run(0.5f);
		Assert.Equal(stopped, robot.position.x, 2);
		// x goes from -0.7 to -0.2, a change of +0.5; over one second the test expects this to
		// move the robot 1 to 6 units along z.
		Engine.acceleration = new Vector3(-0.7f, 0f, -0.7f) - new Vector3(-0.5f, 0f, 0f);
		Vector3 tilted = robot.position;
		Engine.Run(1f);
		Assert.InRange(robot.position.z - tilted.z, 1f, 6f);
		Assert.Null(keyboard.unitMoveControlDelegate);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void TappingTheGroundMovesTheRobotTappingAnEnemyAimsAndFiresOnceAimedAndDraggingAims () {
		BattleScene battle = BattleScene.Load("m01");
		UnitControlController controls = battle.hud.unitControlController;
		UIGameObjectController world = Make<UIGameObjectController>("World", controls);
		world.size = controls.size;
		UnitTapMove tapMove = Make<UnitTapMove>("TapMove", controls);
		tapMove.gameObjectController = world;
		UnitTapAim tapAim = Make<UnitTapAim>("TapAim", controls);
		tapAim.gameObjectController = world;
		tapAim.crosshairPrefab = ((UnitJoystickAutoAim)controls.unitAimControls[0]).crosshairPrefab;
		UnitTouchAim touchAim = Make<UnitTouchAim>("TouchAim", controls);
		touchAim.gameObjectController = world;
		controls.unitMoveControls = new UnitMoveControl[] { tapMove };
		// A camera 20 above the origin, turned 90 degrees about x, looks straight down, so
		// WorldToScreenPoint of a ground point gives the screen point a tap there must hit.
		Camera camera = Make<Camera>("MainCamera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 20, 0);
		camera.transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));
		// A 100 by 1 by 100 box centred at y = -0.5 has its top face at y = 0, the plane the
		// tapped points lie on.
		BoxCollider ground = Make<BoxCollider>("Ground");
		ground.size = new Vector3(100, 1, 100);
		ground.transform.position = new Vector3(0, -0.5f, 0);
		battle.Start();
		Robot robot = battle.robot;
		ItemAmmo ammo = battle.ammo.primaryItem.ammo;
		// The move scheme was swapped before Start, but this aim scheme comes after it, so Setup
		// must follow.
		controls.unitAimControls = new UnitAimControl[] { tapAim };
		controls.Setup();

		// A tap takes two frames (down, then up); three seconds later the robot must be within 0.5
		// of (4, 0, 0).
		Tap(camera.WorldToScreenPoint(new Vector3(4, 0, 0)));
		Engine.Run(3f);

		Assert.InRange(Vector3.Distance(robot.position, new Vector3(4, 0, 0)), 0f, 0.5f);
		// The enemy is frozen (no speed, Soldier disabled) and one frame passes before it is
		// tapped.
		Unit enemy = BattleScene.EnemyPrefab("Jeep", 1000, 0).Instantiate(new Vector3(4, 0, -6), Quaternion.identity);
		enemy.movement.maxSpeed = 0;
		enemy.GetComponent<Soldier>().enabled = false;
		Engine.Step();
		Tap(camera.WorldToScreenPoint(enemy.position));
		// Right after the tap nothing is aimed or fired yet (200 rounds); after a second, 2 to 10
		// rounds (190 to 198) are expected.
		Assert.False(robot.weapon.aim);
		Assert.Equal(200, ammo.count);
		Engine.Run(1f);
		Assert.True(robot.weapon.aim);
		Assert.InRange(ammo.count, 190, 198);

		controls.unitAimControls = new UnitAimControl[] { touchAim };
		controls.Setup();
		Engine.Step();
		int count = ammo.count;
		// Pressed 40 pixels right of the point over (0, 0, -8), then held near it for 30 frames,
		// moving by 0 or 1 pixel each frame, then released; the weapon must be aimed and at least
		// one round spent.
		Vector3 drag = camera.WorldToScreenPoint(new Vector3(0, 0, -8));
		Engine.mousePosition = drag + new Vector3(40, 0, 0);
		Engine.mouseButton = true;
		Engine.Step();
		for (int i = 0; i < 30; i++) {
			Engine.mousePosition = drag + new Vector3(i % 2, 0, 0);
			Engine.Step();
		}
		Engine.mouseButton = false;
		Engine.Step();

		Assert.True(robot.weapon.aim);
		Assert.InRange(ammo.count, 1, count - 1);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void TheFireStickAndTheFireButtonFireOnlyOnceTheWeaponIsAimed () {
		BattleScene battle = BattleScene.Load("m01");
		UnitControlController controls = battle.hud.unitControlController;
		// The stick aim shares the auto-aim's joystick; the aim-help fire button sits 200 units
		// right of the controls' origin with a 40 by 40 size.
		UnitJoystickAutoAim autoAim = (UnitJoystickAutoAim)controls.unitAimControls[0];
		UnitJoystickAim stickAim = Make<UnitJoystickAim>("StickAim", controls);
		stickAim.aimJoystick = autoAim.aimJoystick;
		UnitAimHelpControl help = Make<UnitAimHelpControl>("AimHelp", controls);
		help.crosshairPrefab = autoAim.crosshairPrefab;
		help.fireButton = Make<UIRepeatButton>("Fire", controls);
		help.fireButton.transform.localPosition = new Vector3(200, 0, 0);
		help.fireButton.size = new Vector2(40, 40);
		battle.Start();
		controls.unitAimControls = new UnitAimControl[] { stickAim };
		controls.Setup();
		Robot robot = battle.robot;
		ItemAmmo ammo = battle.ammo.primaryItem.ammo;

		// Pressed 200 right of and 50 below the screen centre; two frames later nothing is aimed
		// or fired, and after 0.6 s the weapon is aimed with 1 to 3 rounds spent (197 to 199).
		Engine.mousePosition = new Vector3(200 + Screen.width / 2f, -50 + Screen.height / 2f, 0);
		Engine.mouseButton = true;
		Engine.Step();
		Engine.Step();
		Assert.False(robot.weapon.aim);
		Assert.Equal(200, ammo.count);
		Engine.Run(0.6f);
		Assert.True(robot.weapon.aim);
		Assert.InRange(ammo.count, 197, 199);
		// After release, no round may leave in the next half second.
		Engine.mouseButton = false;
		Engine.Step();
		int count = ammo.count;
		Engine.Run(0.5f);
		Assert.Equal(count, ammo.count);
		// Straight up turns the robot back to rest, which must still count as aiming.
		Engine.mousePosition = new Vector3(200 + Screen.width / 2f, 60 + Screen.height / 2f, 0);
		Engine.mouseButton = true;
		Engine.Run(0.8f);
		Engine.mouseButton = false;
		Engine.Step();
		// Vector3.Angle normalises both vectors, so only the barrel's direction counts: it must be
		// within 10 degrees of world forward.
		Assert.True(Vector3.Angle(((MultiGun)robot.weapon).points[0].forward, Vector3.forward) < 10f);
		Assert.InRange(ammo.count, 1, count - 1);
		count = ammo.count;

		// A still Jeep at (-6, 0, 0) with an AimTarget; once the aim-help control takes over, the
		// weapon must stay aimed but spend nothing until the button is held.
		Unit enemy = BattleScene.EnemyPrefab("Jeep", 1000, 0).Instantiate(new Vector3(-6, 0, 0), Quaternion.identity);
		enemy.gameObject.AddComponent<AimTarget>();
		enemy.movement.maxSpeed = 0;
		enemy.GetComponent<Soldier>().enabled = false;
		controls.unitAimControls = new UnitAimControl[] { help };
		controls.Setup();
		Engine.Run(0.5f);
		Assert.True(robot.weapon.aim);
		Assert.Equal(count, ammo.count);
		// The press lands 200 right of the screen centre, where the fire button sits; after half a
		// second of holding, rounds are spent and the barrel points within 10 degrees of world
		// left, at the Jeep.
		Engine.mousePosition = new Vector3(200 + Screen.width / 2f, Screen.height / 2f, 0);
		Engine.mouseButton = true;
		Engine.Run(0.5f);
		Engine.mouseButton = false;
		Engine.Step();

		Assert.InRange(ammo.count, 1, count - 1);
		Assert.True(Vector3.Angle(((MultiGun)robot.weapon).points[0].forward, Vector3.left) < 10f);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void TapAimShootsTheHighestPriorityTargetInRangeAndAKilledTargetLeavesTheAimManager () {
		BattleScene battle = BattleScene.Load("m01");
		Unit jeep = BattleScene.EnemyPrefab("Jeep", 1000, 0);
		// Made before Start and exploded after it, to check that a killed target leaves
		// aims.targets.
		Unit early = Still(jeep, new Vector3(0, 0, 8));
		UnitControlController controls = battle.hud.unitControlController;
		UnitTapAim tapAim = Make<UnitTapAim>("TapAim", controls);
		tapAim.gameObjectController = Make<UIGameObjectController>("World", controls);
		tapAim.crosshairPrefab = ((UnitJoystickAutoAim)controls.unitAimControls[0]).crosshairPrefab;
		battle.Start();
		AimManager aims = AimManager.current;
		// Targets at distance 3 (priority Never), 6 behind and 7 to the left; the asserted choice
		// is the one behind, so the barrel must face -forward.
		Still(jeep, new Vector3(3, 0, 0)).GetComponent<AimTarget>().priority = AimTarget.Priority.Never;
		AimTarget back = Still(jeep, new Vector3(0, 0, -6)).GetComponent<AimTarget>();
		Still(jeep, new Vector3(-7, 0, 0));
		early.Explosion();
		Assert.DoesNotContain(early.GetComponent<AimTarget>(), aims.targets);

		controls.unitAimControls = new UnitAimControl[] { tapAim };
		controls.Setup();
		// One second after Setup the barrel must face backwards within 10 degrees and 2 to 10
		// rounds be spent.
		Engine.Run(1f);
		Transform barrel = ((MultiGun)battle.robot.weapon).points[0];
		Assert.Same(back, aims.GetTarget());
		Assert.True(Vector3.Angle(barrel.forward, -Vector3.forward) < 10f);
		Assert.InRange(battle.ammo.primaryItem.ammo.count, 190, 198);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void AutoAimDropsATargetThatTurnsUntargetableForTheNearestTargetableOne () {
		BattleScene battle = BattleScene.Load("m01");
		GameObject go = new GameObject("AutoAim");
		// The AutoAim's crosshair and target fraction are assigned while its object is inactive,
		// and the object is activated only afterwards.
		go.active = false;
		AutoAim autoAim = go.AddComponent<AutoAim>();
		autoAim.crosshair = ((UnitJoystickAutoAim)battle.hud.unitControlController.unitAimControls[0]).crosshairPrefab.Instantiate();
		autoAim.targetFraction = battle.enemy;
		go.active = true;
		battle.player.listeners.Add(autoAim);
		battle.Start();
		Unit jeep = BattleScene.EnemyPrefab("Jeep", 1000, 0);
		// The nearer Jeep, 6 behind, is expected to be aimed at first over the one 7 to the right.
		Unit near = Still(jeep, new Vector3(0, 0, -6));
		battle.enemy.AddUnit(near);
		battle.enemy.AddUnit(Still(jeep, new Vector3(7, 0, 0)));
		Transform barrel = ((MultiGun)battle.robot.weapon).points[0];
		Engine.Run(2f);
		Assert.True(Vector3.Angle(barrel.forward, -Vector3.forward) < 10f);

		// Made untargetable without being killed; within two seconds aim and crosshair must move
		// to the other Jeep.
		near.targetable = false;
		Engine.Run(2f);
		Assert.True(Vector3.Angle(barrel.forward, Vector3.right) < 10f);
		// Assert.Equal compares with Equals, which is exact, unlike Vector3's ==, which accepts
		// differences under about 1e-5; the crosshair must sit exactly on the Jeep.
		Assert.Equal(new Vector3(7, 0, 0), autoAim.crosshair.position);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void GameSettingsSavesTheAimLockAngleToTheAimManagerAndLeavesTheWeaponsAimAngle () {
		BattleScene battle = BattleScene.Load("m01");
		GameSettings settings = Scenes.ScreenElement<GameSettings>("GameSettings", battle.hud.transform.parent.GetComponent<UIManager>());
		settings.backButton = Scenes.Button("Back", settings, -150);
		settings.soundSettings = settings.gameObject.AddComponent<UISoundSettings>();
		settings.soundSettings.soundsCheckBox = Scenes.Control<UICheckBox>("Sounds", settings.view, 1000);
		// Music and sounds share one checkbox, so both fields are filled.
		settings.soundSettings.musicCheckBox = settings.soundSettings.soundsCheckBox;
		UIButton idle = Scenes.Button("Idle", settings, 1000);
		// Seven checkers, one per setting field; all their buttons point at one Idle button so
		// none is left unset, and only c[5]'s previous button (aimALCK) is then given its own Down
		// button.
		UIValueChecker[] c = new UIValueChecker[7];
		for (int i = 0; i < c.Length; i++) {
			c[i] = Make<UIValueChecker>("Checker", settings);
			c[i].valueText = Make<UIText>("Value", c[i]);
			c[i].nextButton = c[i].prevButton = idle;
		}
		settings.moveSPD = c[0]; settings.moveASPD = c[1]; settings.moveJDZ = c[2]; settings.aimASPD = c[3];
		settings.aimJDZ = c[4]; settings.aimALCK = c[5]; settings.aimRDL = c[6];
		UIButton down = c[5].prevButton = Scenes.Button("Down", settings, 100);
		battle.SetState("GameSettings", settings);
		battle.Start();
		RobotWeaponAim aim = (RobotWeaponAim)battle.robot.weapon.aimBehaviour;

		battle.screen.Show("GameSettings");
		// One Down click on aimALCK, then Back: the screen must return to Game,
		// AimManager.current.directionAngle must be 9 and the weapon aim's aimAngle must stay 5.
		Click(down);
		Click(settings.backButton);

		Assert.Equal("Game", battle.screen.currentState);
		Assert.Equal(9f, AimManager.current.directionAngle);
		Assert.Equal(5f, aim.aimAngle);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void WaveRandomAreaInAreaAndReinforcementSpawnersPlaceUnitsForTheirGeneral () {
		// A fixed seed makes the random spawns repeat from run to run.
		UnityEngine.Random.seed = 5;
		BattleScene battle = BattleScene.Load("m01");
		Unit jeep = BattleScene.EnemyPrefab("Jeep", 120, 0);
		// Price 40 against the wave budget of 100: the two units asserted at (0, 0, 20) match 2 ×
		// 40 = 80 fitting and 3 × 40 = 120 not.
		jeep.price = 40;
		Spawner spawner = Make<Spawner>("Spawner");
		spawner.units = new Unit[] { jeep };
		spawner.order = DropPod();
		WaveSpawner waves = Joined<WaveSpawner>(battle);
		waves.spawner = spawner;
		waves.spawnAreaPoint = Area(new Vector3(0, 0, 20));
		WavesData wavesData = Make<WavesData>("Waves");
		// An interval from 0.5 to 0.5, so every spawn delay is exactly half a second.
		wavesData.spawnDelay = new Interval(0.5f, 0.5f);
		wavesData.waves = new WavesData.Wave[] { new WavesData.Wave() };
		wavesData.waves[0].units = new Unit[] { jeep };
		wavesData.waves[0].budget = 100;
		waves.SetData(wavesData);
		int started = -1;
		waves.onWaveStarted += (sender, index) => started = index;
		RandomUnitSpawner random = Joined<RandomUnitSpawner>(battle);
		random.spawner = spawner;
		random.spawnArea = Area(new Vector3(20, 0, 0));
		random.SetData(Make<RandomUnitSpawnerData>("RandomData"));
		random.data.unitDrops = new RandomUnitSpawnerData.UnitDrop[] { new RandomUnitSpawnerData.UnitDrop(jeep, 1f) };
		random.data.limit = 1;
		// The in-area units appear only after the explicit Spawn call, so the three units after
		// four seconds are two from the wave plus one random.
		UnitSpawnerInArea inArea = Joined<UnitSpawnerInArea>(battle);
		inArea.packages = new UnitSpawnerInArea.UnitSpawnerPackage[] { new UnitSpawnerInArea.UnitSpawnerPackage() };
		inArea.packages[0].unit = jeep;
		inArea.packages[0].count = 2;
		inArea.packages[0].area = Area(new Vector3(-20, 0, 0));
		battle.Start();

		Engine.Run(4f);

		Assert.Equal(0, started);
		Assert.Equal(3, battle.enemy.units.Count);
		// == here is Vector3's approximate comparison.
		Assert.Equal(2, battle.enemy.units.FindAll(unit => unit.position == new Vector3(0, 0, 20)).Count);
		Assert.Single(battle.enemy.units.FindAll(unit => unit.position == new Vector3(20, 0, 0)));
		Assert.True(battle.enemy.units.TrueForAll(unit => unit.GetComponent<Soldier>().commander == battle.general));
		inArea.Spawn();
		Assert.Equal(2, battle.enemy.units.FindAll(unit => unit.position == new Vector3(-20, 0, 0)).Count);

		// Joined after Start through AddSpawner; its limit of 7 means the 5 existing units plus 2
		// near (0, 0, -20), within 1.5.
		AreasUnitSpawner areas = Make<AreasUnitSpawner>("AreasUnitSpawner");
		areas.tag = "Enemy";
		battle.general.AddSpawner(areas);
		areas.fraction = battle.enemy;
		areas.spawner = spawner;
		areas.unitTypes = new Spawner.UnitType[] { Spawner.UnitType.GatlingLigth };
		areas.spawnAreas = new SpawnPoint[] { Make<SpawnPoint>("Point") };
		areas.spawnAreas[0].position = new Vector3(0, 0, -20);
		areas.unitsLimit = 7;
		Engine.Run(6f);
		Assert.Equal(7, battle.enemy.units.Count);
		Assert.Equal(2, battle.enemy.units.FindAll(unit => (unit.position - new Vector3(0, 0, -20)).magnitude < 1.5f).Count);

		// Limit 1, yet the call sends two Jeeps; the test expects the first spawned to end
		// inactive and the second active at (5, 0, 5) with weapon damage 15 after Use with 30.
		ReinforcementSpawner reinforcement = Make<ReinforcementSpawner>("Reinforcement");
		reinforcement.spawner = spawner;
		reinforcement.spawnArea = Area(new Vector3(5, 0, 5));
		reinforcement.limit = 1;
		RobotMountReinforcement call = Make<RobotMountReinforcement>("CallIn");
		call.units = new Unit[] { jeep, jeep };
		System.Collections.Generic.List<Unit> called = new System.Collections.Generic.List<Unit>();
		reinforcement.onUnitSpawned += called.Add;
		call.Use(Vector3.zero, Quaternion.identity, 30f);
		Engine.Run(2f);
		Assert.Equal(2, called.Count);
		Assert.False(called[0].gameObject.active);
		Assert.True(called[1].gameObject.active);
		Assert.Equal(new Vector3(5, 0, 5), called[1].position);
		Assert.Equal(15f, called[1].weapon.damage);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void TheGeneralGivesItsSoldiersTheRobotToAttackAndTheFarthestPointToEscapeTo () {
		BattleScene battle = BattleScene.Load("m01");
		PlayerPoint player = Make<PlayerPoint>("PlayerPoint");
		NearestPoint near = Make<NearestPoint>("Near");
		near.position = new Vector3(0, 0, -10);
		EscapePoint escape = Make<EscapePoint>("Escape");
		escape.position = new Vector3(30, 0, 0);
		// Control points in the order near, player, escape.
		battle.general.controlPoints = new ControlPoint[] { near, player, escape };
		General defence = Make<General>("Defence");
		defence.tag = "Friendly";
		defence.fraction = battle.friendly;
		defence.spawners = new System.Collections.Generic.List<UnitSpawner>();
		defence.controlPoints = new ControlPoint[] { Make<PlayerDefencePoint>("Defend"), Make<TruckPoint>("Truck") };
		defence.controlPoints[1].position = new Vector3(0, 0, 40);
		Unit jeep = BattleScene.EnemyPrefab("Jeep", 120, 0);
		// The robot starts at (2, 0, 0), which the soldier must get as its destination.
		battle.Start(new Vector3(2, 0, 0));
		Assert.Equal(new Vector3(0, 0, 40), defence.GetAttackPoint(Vector3.zero));
		Unit enemy = jeep.Instantiate(new Vector3(0, 0, -12), Quaternion.identity);
		Soldier soldier = enemy.GetComponent<Soldier>();
		// The Soldier's unit is set by hand before the general takes it.
		soldier.unit = enemy;

		battle.general.AddUnit(enemy);

		Assert.Same(battle.general, soldier.commander);
		Assert.Equal(new Vector3(2, 0, 0), soldier.GetDestinationPoint());
		Assert.Equal(new Target[] { battle.robot }, soldier.GetEnemes());
		// From the enemy at (0, 0, -12) the points lie at distance 2 (near), about 12.2 (robot at
		// (2, 0, 0)) and about 32.3 (escape), so escape is the farthest.
		Assert.Equal(escape.position, battle.general.GetSafePoint(enemy.position));
		((PlayerDefencePoint)defence.controlPoints[0]).advantage = 2;
		// With advantage 2 the defence attack point becomes the enemy's position instead of the
		// truck at (0, 0, 40).
		Assert.Equal(enemy.position, defence.GetAttackPoint(battle.robot.position));
		Assert.Equal("", Errors);
	}

	[Fact]
	public void BotBehavioursCloseInOrKeepTheirRangeAndShootTheRobotAndAHitBotFearsAWhile () {
		// A fixed seed makes the bots' random choices repeat.
		UnityEngine.Random.seed = 3;
		BattleScene battle = BattleScene.Load("m01");
		Unit prefab = BattleScene.EnemyPrefab("Bot", 1000, 1);
		battle.Start();
		Robot robot = battle.robot;
		float health = robot.armor.rate;

		BotMeleeAttackBehaviuor melee = Bot<BotMeleeAttackBehaviuor>(battle, prefab, new Vector3(0, 0, -14));
		DrillBotFallbackBehavior fear = melee.gameObject.AddComponent<DrillBotFallbackBehavior>();
		// The fear behaviour is forced; after a 1-damage hit the bot must hold (0, 0, -14) for 1.5
		// s without lowering the robot's armour rate, then within five more seconds close to 5 to
		// 10 units and hurt it.
		melee.forcedBehaviour = fear;
		Engine.Step();
		Unit bot = melee.GetComponent<Unit>();
		bot.Hit(new Damage(1));
		Engine.Run(1.5f);
		Assert.Equal(new Vector3(0, 0, -14), bot.position);
		Assert.Equal(health, robot.armor.rate);
		Engine.Run(5f);
		Assert.InRange(Vector3.Distance(bot.position, robot.position), 5f, 10f);
		Assert.True(robot.armor.rate < health);
		// A 1000-damage hit is dealt to each bot before the next one joins.
		bot.Hit(new Damage(1000));

		health = robot.armor.rate;
		bot = Bot<BotRocketAttackBehaviour>(battle, prefab, new Vector3(0, 0, -3)).GetComponent<Unit>();
		Engine.Run(6f);
		// The rocket bot, started 3 away, is expected to settle 10 ± 0.7 from the robot.
		Assert.InRange(Vector3.Distance(bot.position, robot.position), 9.3f, 10.7f);
		Assert.True(robot.armor.rate < health);
		bot.Hit(new Damage(1000));

		health = robot.armor.rate;
		bot = Bot<BotKamikazeBehaviour>(battle, prefab, new Vector3(14, 0, 0)).GetComponent<Unit>();
		Engine.Run(4f);
		Assert.InRange(Vector3.Distance(bot.position, robot.position), 0f, 10f);
		Assert.True(robot.armor.rate < health);
		bot.Hit(new Damage(1000));

		health = robot.armor.rate;
		Unit traktor = BattleScene.EnemyPrefab("Traktor", 1000, 1);
		// A chain: wander forces follow, follow forces attack with a 0.5 to 1 s attack delay;
		// three seconds near the robot should give 2 to 4 shots.
		BotTraktorMovementBehaviour wander = traktor.gameObject.AddComponent<BotTraktorMovementBehaviour>();
		BotTraktorFollowBehaviour follow = traktor.gameObject.AddComponent<BotTraktorFollowBehaviour>();
		wander.forcedBehaviour = follow;
		follow.forcedBehaviour = traktor.gameObject.AddComponent<BotTraktorAttackBehaviour>();
		((BotTraktorAttackBehaviour)follow.forcedBehaviour).attackDelay = new Interval(0.5f, 1f);
		traktor.GetComponent<Soldier>().defaultBehaviour = wander;
		bot = Join(battle, traktor, new Vector3(0, 0, -4.5f));
		int shots = 0;
		bot.weapon.onFire += weapon => shots++;
		Engine.Run(3f);
		Assert.InRange(Vector3.Distance(bot.position, robot.position), 0f, 3f);
		Assert.InRange(shots, 2, 4);
		// A second Traktor far off at (0, 0, -20) must move more than 2 units in three seconds.
		bot = Join(battle, traktor, new Vector3(0, 0, -20));
		Engine.Run(3f);
		Assert.True(Vector3.Distance(bot.position, new Vector3(0, 0, -20)) > 2f);
		Assert.Equal("", Errors);
	}

	/// <summary>
	/// An instance of the (EnemyPrefab) prefab at that point driven by a T, joined to the "Enemy" General.
	/// </summary>
	static T Bot<T> (BattleScene battle, Unit prefab, Vector3 point) where T : BotBehaviour {
		Unit unit = Join(battle, prefab, point);
		T behaviour = unit.gameObject.AddComponent<T>();
		unit.GetComponent<Soldier>().defaultBehaviour = behaviour;
		return behaviour;
	}

	/// <summary>
	/// Instantiates the prefab at the point and hands the unit to the scene's general.
	/// </summary>
	static Unit Join (BattleScene battle, Unit prefab, Vector3 point) {
		Unit unit = prefab.Instantiate(point, Quaternion.identity);
		battle.general.AddUnit(unit);
		return unit;
	}

	[Fact]
	public void AmmoRepairBuffItemAndOilBonusesArePickedUpInRangeChangeTheBalancesAndBuffsEnd () {
		BattleScene battle = BattleScene.Load("m01");
		Effect effect = BattleScene.Prefab<Effect>("Pickup");
		GameObject dropper = new GameObject("Dropper");
		AmmoBonus ammo = Bonus<AmmoBonus>("Ammo", effect);
		ammo.itemType = ItemType.PrimaryWeapon;
		RepairBonus repair = Bonus<RepairBonus>("Repair", effect);
		DamageBuffBonus damage = Bonus<DamageBuffBonus>("Damage", effect);
		damage.rate = 2;
		ShieldBuffBonus shield = Bonus<ShieldBuffBonus>("Shield", effect);
		shield.armorType = Armor.Type.godlike;
		shield.time = 5;
		ItemBonus item = Bonus<ItemBonus>("Item", effect);
		item.itemName = "Turret";
		OilBonus oil = Bonus<OilBonus>("Oil", effect);
		((RobotMountAmmo)ShopData.current.FindItem("MGun").use.robotMount).mountPrefab = BattleScene.Prefab<Mount>("Shell");
		battle.Start();
		Robot robot = battle.robot;
		MultiGun gun = (MultiGun)robot.weapon;
		ItemAmmo primary = battle.ammo.primaryItem.ammo;
		primary.count = 100;
		// One fifth of the health off: from a rate of 1 this leaves 0.8, which the repair bonus
		// must raise to the asserted 0.9, shown as +10%.
		robot.Hit(new Damage(robot.armor.health / 5));

		// Range is 1.6: spawned 3 away the bonus is not picked up, moved to 1.5 it is, and the
		// others lie 1 away.
		Bonus far = ammo.Spawn(new Vector3(3, 0, 0), Quaternion.identity, 0.25f, dropper);
		Engine.Step();
		Assert.Equal(100, primary.count);
		far.position = new Vector3(1.5f, 0, 0);
		repair.Spawn(new Vector3(0, 0, 1), Quaternion.identity, 0.1f, dropper);
		damage.Instantiate(new Vector3(-1, 0, 0), Quaternion.identity);
		oil.Spawn(new Vector3(0, 0, -1), Quaternion.identity, 5f, dropper);
		Engine.Step();

		// +50 rounds takes 100 to 150.
		Assert.Equal(150, primary.count);
		Assert.Equal(0.9f, robot.armor.rate, 3);
		Assert.Equal(2f, gun.multiplier);
		// The oil bonus was spawned with 5, and the friendly side must now hold 5 points.
		Assert.Equal(5, battle.friendly.points);
		Assert.Equal(new string[] {
			LocalizationManager.GetCommonDataByKey("ammo").title + " +50",
			LocalizationManager.GetCommonDataByKey("armor").title + " +10%",
			"DAMAGE BUFF HAS BEEN ACTIVATED!",
			LocalizationManager.GetCommonDataByKey("oil_returned").title
		}, Messages());
		// Every picked-up bonus must be gone.
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(Bonus)));
		battle.player.GetComponent<UnitControl>().UnitFire(true);
		Mount shell = (Mount)UnityEngine.Object.FindObjectOfType(typeof(Mount));
		// The shell carries twice the gun's base damage while the buff lasts.
		Assert.Equal(2 * gun.use.damage, shell.damage);
		// 10.1 s later the damage buff must have ended, multiplier back to 1.
		Engine.Run(10.1f);
		Assert.Equal(1f, gun.multiplier);

		shield.Instantiate(new Vector3(1, 0, 0), Quaternion.identity);
		item.Instantiate(new Vector3(0, 0, 1), Quaternion.identity);
		Engine.Step();
		// Under the godlike shield a 100-damage hit leaves the rate at 0.9; after 5.1 s (the
		// shield time is 5) the armour type is normal again and even 1 damage lowers it.
		robot.Hit(new Damage(100));
		Assert.Equal(0.9f, robot.armor.rate, 3);
		Assert.Equal("Turret", PlayerPrefs.GetString("SpecialWeapon"));
		Assert.Equal("Turret", battle.ammo.specialItem.name);
		Engine.Run(5.1f);
		Assert.Equal(Armor.Type.normal, robot.armor.type);
		robot.Hit(new Damage(1));
		Assert.True(robot.armor.rate < 0.9f);
		Assert.Equal("", Errors);
	}

	static string[] Messages () {
		// Texts of every GameMessage found, in the order FindObjectsOfType returns them; the bonus
		// test compares this with the pickup order.
		return Array.ConvertAll(UnityEngine.Object.FindObjectsOfType(typeof(GameMessage)), message => ((GameMessage)message).textView.text);
	}

	/// <summary>
	/// A bonus prefab (asset) picked up within 1.6 with that effect.
	/// </summary>
	static T Bonus<T> (string name, Effect effect) where T : Bonus {
		T bonus = BattleScene.Prefab<T>(name);
		bonus.range = 1.6f;
		bonus.effect = effect;
		return bonus;
	}

	/// <summary>
	/// A spawner tagged "Enemy" in the General's list, as the scene holds it.
	/// </summary>
	static T Joined<T> (BattleScene battle) where T : UnitSpawner {
		// Named after its type and added straight to the general's list, not through AddSpawner.
		T spawner = Make<T>(typeof(T).Name);
		spawner.tag = "Enemy";
		battle.general.spawners.Add(spawner);
		return spawner;
	}

	/// <summary>
	/// The drop-pod order prefab: a 1.5 s landing clip, the unit out 1 s before its end.
	/// </summary>
	static UnitContainer DropPod () {
		GameObject go = new GameObject("DropPod");
		// The pod and its Landed effect are built inactive, registered with Engine.RegisterPrefab,
		// then activated.
		go.active = false;
		UnitContainer pod = go.AddComponent<UnitContainer>();
		pod.animations = new Animation[0];
		// The Land clip sits on the object's own Animation, while the pod's animations array stays
		// empty.
		go.AddComponent<Animation>().clip = new AnimationClip("Land", 1.5f);
		pod.meshRenderer = go.AddComponent<MeshRenderer>();
		GameObject effect = new GameObject("Landed");
		effect.active = false;
		pod.landedEffect = effect.AddComponent<Effect>();
		Engine.RegisterPrefab("Landed", effect);
		effect.active = true;
		Engine.RegisterPrefab("DropPod", go);
		go.active = true;
		return pod;
	}

	/// <summary>
	/// A pooled copy of the enemy prefab at that point that neither moves nor shoots, with an AimTarget.
	/// </summary>
	static Unit Still (Unit prefab, Vector3 point) {
		Unit unit = prefab.Instantiate(point, Quaternion.identity);
		unit.movement.maxSpeed = 0;
		unit.GetComponent<Soldier>().enabled = false;
		unit.gameObject.AddComponent<AimTarget>();
		return unit;
	}

	/// <summary>
	/// A spawn area without points: it gives its own position.
	/// </summary>
	static SpawnAreaPoint Area (Vector3 position) {
		SpawnAreaPoint area = Make<SpawnAreaPoint>("Area");
		area.spawnPoints = new SpawnPoint[0];
		area.position = position;
		return area;
	}

	/// <summary>
	/// A finger (the mouse) put down at that screen point and lifted the next frame.
	/// </summary>
	static void Tap (Vector3 point) {
		Engine.mousePosition = point;
		Engine.mouseButton = true;
		Engine.Step();
		Engine.mouseButton = false;
		Engine.Step();
	}
}
