/*
 * Drives each battle mode through the engine's simulated clock and checks what it shows: the
 * scenario status text, the messages, the enemy fraction's unit limit, the log and the mission's
 * completion. Each test loads a mission scene, attaches the mode's view and logic with helpers
 * from the ModeTest base, and sets the data the logic reads before the first Step or Run. Kill,
 * Engine.Run and RunUntil move the state on between assertions. Most tests end by checking that
 * nothing reached the error log.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Issue 12, jobs 1-5: the battle modes from their logic's Start, and Scenario2's delegates.
/// </summary>
public class ModeTests : ModeTest {

	[Fact]
	public void SurvivalSpawnsEachWaveWhenTheLastIsClearedAndWinsAfterTheLast () {
		BattleScene battle = BattleScene.Load("m01");
		battle.scenario.gameObject.AddComponent<SurvivalScenarioView>();
		battle.enemySpawner.units = new Unit[] { BattleScene.EnemyPrefab("Jeep", 50, 0) };
		Logic<SurvivalLogic>("Enemy").spawnScenarioEvent = Waves(new Vector3(100, 0, 0), 2, 3);

		// One step is enough for the status and the intro message; the first wave's units are only
		// checked after the 2.2 s run.
		Engine.Step();
		Assert.Equal("Wave: 1/2", Status(battle));
		Assert.Contains("Survive every enemy wave.", Messages());
		Engine.Run(2.2f);
		Assert.Equal(2, battle.enemy.limit);
		Assert.Contains("Wave 1 is coming!", Messages());
		// Another 2 s with the first wave still alive leaves the limit at 2, so the next wave
		// waits for this one to be cleared rather than for a timer.
		Engine.Run(2f);
		Assert.Equal(2, battle.enemy.limit);
		// Clearing the wave lets the second one come within 1.1 s, raising the limit from 2 to 3
		// and the counter to 2/2.
		Kill(battle.enemy);
		Engine.Run(1.1f);
		Assert.Equal(3, battle.enemy.limit);
		Assert.Equal("Wave: 2/2", Status(battle));
		Assert.Contains("The last wave is coming!", Messages());
		Kill(battle.enemy);
		Engine.Run(1.1f);
		// The log records the win soon after the last wave is cleared; mission.complete is only
		// checked after a further 3.5 s.
		Assert.Contains("complete True", Log);
		Engine.Run(3.5f);
		Assert.True(battle.mission.complete);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void BaseAssaultCountsObjectivesDropsBonusesSendsReinforcementsAndWinsWhenAllAreDone () {
		BattleScene battle = BattleScene.Load("m02");
		battle.scenario.gameObject.AddComponent<AssaultScenatioView>();
		// The cash bonus is expected to drop at this scenario position, x = -50, once the gate
		// falls.
		battle.scenario.transform.position = new Vector3(-50, 0, 0);
		ObjectiveBonus objectives = battle.scenario.gameObject.AddComponent<ObjectiveBonus>();
		objectives.bonusDrops = new BonusDrop[] { new BonusDrop(Bonus<MoneyBonus>("Cash"), 1, 100) };
		BreakableTarget gate = Building("Gate"), tower = Building("Tower");
		objectives.objectives = new List<ObjectivePoint> { Objective("Gates", gate), Objective("Towers", tower) };
		battle.scenario.gameObject.AddComponent<ScenarioAssaultData>().targets = new Target[] { tower };
		battle.enemySpawner.units = new Unit[] { BattleScene.EnemyPrefab("Jeep", 50, 0) };
		// The assertions expect the alarm to add 2 to the enemy limit once the tower's health rate
		// drops under 0.6, and the ambush to add 1 more when the robot nears the trigger at x =
		// 30.
		TargetHealthScenarioEvent alarm = Event<TargetHealthScenarioEvent>(new Vector3(100, 0, 0));
		alarm.package = Package(2);
		alarm.count = 1;
		alarm.healthRate = 0.6f;
		TriggerScenarioEvent ambush = Event<TriggerScenarioEvent>(new Vector3(100, 0, 0));
		ambush.package = Package(1);
		ambush.count = 1;
		ambush.trigger = Make<PlayerTrigger>("Trigger");
		ambush.trigger.position = new Vector3(30, 0, 0);
		Logic<BaseAssaultLogic>("Friendly");

		Engine.Run(1.2f);
		Assert.Equal("Targets: 0/2", Status(battle));
		Kill(gate);
		Assert.Equal("Targets: 1/2", Status(battle));
		Assert.Contains("Targets destroyed: 1/2", Messages());
		Assert.Equal(new Vector3(-50, 0, 0), ((Bonus)Object.FindObjectOfType(typeof(MoneyBonus))).position);
		// The first hit already leaves half the health, a rate of 0.5 under 0.6; the second hit
		// shows that with a count of 1 the alarm does not send again, so the limit stays at 2 and
		// not 4.
		tower.Hit(new Damage(tower.armor.health / 2));
		tower.Hit(new Damage(1));
		Assert.Equal(2, battle.enemy.limit);
		// x = 28 is two units short of the trigger at x = 30; one step there fires the ambush.
		battle.robot.position = new Vector3(28, 0, 0);
		Engine.Step();
		Assert.Equal(3, battle.enemy.limit);
		Kill(tower);
		Assert.Equal("Targets: 2/2", Status(battle));
		// With every target down but enemies still alive the scenario does not finish; it finishes
		// only after the enemies are killed.
		Engine.Run(1f);
		Assert.DoesNotContain("FinishScenario", Log);
		Kill(battle.enemy);
		Engine.Run(0.5f);
		Assert.Contains("complete True", Log);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void CaravanTrucksDriveTheRouteAndEscapeAndTheMissionIsLostWhenTheWavesAreSpent () {
		BattleScene battle = BattleScene.Load("m03");
		battle.scenario.gameObject.AddComponent<CaravanAssaultScenarioView>();
		CaravanAssaultLogic logic = Logic<CaravanAssaultLogic>("Friendly");
		logic.strategy = Caravan(battle, new Vector3(20, 0, 0), new Vector3(20, 0, 20));
		logic.trucksCount = 2;
		logic.spawnScenarioEvent = Waves(new Vector3(10, 0, 0), 2, 1);

		Engine.Run(2.2f);
		Assert.Equal("Trucks: 0/2", Status(battle));
		Assert.Contains("Wave 1 is coming!", Messages());
		// Of wave 1's two trucks the first is killed to count as destroyed, and the second is kept
		// to watch it escape.
		Unit escaping = (Unit)battle.enemy.units[1];
		Kill(battle.enemy.units[0]);
		Engine.Run(0.5f);
		Assert.Equal("Trucks: 1/2", Status(battle));
		// Within 0.5 s the survivor has moved past its spawn at x = 10 along the route.
		Assert.True(escaping.position.x > 10);
		Engine.Run(8f);
		// After 8 s it has been hidden near the route's end at (20, 0, 20), left an Escape effect,
		// and the log records the mission as lost with only 1 of 2 trucks destroyed.
		Assert.False(escaping.show);
		Assert.InRange(Vector3.Distance(escaping.position, new Vector3(20, 0, 20)), 0, 1.5f);
		Assert.NotEmpty(Live("Escape"));
		Assert.Contains("complete False", Log);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void OilTrucksStealFromTheStorageAlarmTheTowerDropTheirOilAndLoseTheMissionWhenTheyGetAway () {
		// A step exact in binary, so the tank fills in two whole loads of 50 (0.02 s steps truncate each to 49).
		Engine.frameStep = 1 / 64f;
		BattleScene battle = BattleScene.Load("m04");
		battle.scenario.gameObject.AddComponent<OilRushScenarioView>().lowOilEffectPrefab = Effect("LowOil");
		OilTower tower = OilTower(battle, new Vector3(0, 0, 20));
		OilRushLogic logic = Logic<OilRushLogic>("Friendly");
		// Storage 200 with the alarm at 150: a truck taking 100 leaves 100 of 200, shown as 50%,
		// which is under the alarm value, so the LowOil effect, the tower's emitter and its
		// pointer mark come on.
		logic.storage = 200;
		logic.storageAlarmValue = 150;
		logic.strategy = OilRush(battle, tower.position, new Vector3(40, 0, 40));
		logic.spawnScenarioEvent = Waves(new Vector3(30, 0, 0), 1, 2);

		Engine.Run(1.2f);
		Assert.Equal("Oil: 100%", Status(battle));
		// The friendly points follow the stored oil; RunUntil waits up to 10 s for them to fall to
		// 100.
		Assert.True(RunUntil(() => battle.friendly.points <= 100, 10));
		Engine.Run(0.5f);
		Truck truck = (Truck)battle.enemy.units[0];
		Assert.Equal(100, truck.tankVolume);
		Assert.Equal("Oil: 50%", Status(battle));
		Assert.Single(Live("LowOil"));
		Assert.True(tower.emitter.emit && tower.pointerMark.enabled);
		Assert.Equal(battle.robot.transform, tower.pointerMark.arrow.parent);
		Assert.Single(Live("OilSteal"));

		// The killed truck drops an OilBonus; moving the robot onto it and stepping returns its
		// 100 units, taking the points back from 100 to 200 and above the alarm.
		Kill(truck);
		Engine.Step();
		battle.robot.position = ((OilBonus)Object.FindObjectOfType(typeof(OilBonus))).position;
		Engine.Step();
		Assert.Equal(200, battle.friendly.points);
		Assert.Contains("Oil returned!", Messages());
		Engine.Run(0.5f);
		// Back above the alarm value, the LowOil and OilSteal effects are gone and the tower stops
		// emitting and pointing.
		Assert.Equal("Oil: 100%", Status(battle));
		Assert.Empty(Live("LowOil"));
		Assert.False(tower.emitter.emit || tower.pointerMark.enabled);
		Assert.Empty(Live("OilSteal"));

		// The trucks keep stealing until the log records the loss; the points read 0 while
		// strategy.storage still reads 200.
		Assert.True(RunUntil(() => Log.Contains("complete False"), 30));
		Assert.Equal(0, battle.friendly.points);
		Assert.Equal(200, logic.strategy.storage);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void ReinforcementsComeOnlyBelowTheHealthRateOncePerEntryAndUpToTheirCount () {
		BattleScene battle = BattleScene.Load("m02");
		BreakableTarget tower = Building("Tower");
		battle.scenario.gameObject.AddComponent<ScenarioAssaultData>().targets = new Target[] { tower };
		battle.enemySpawner.units = new Unit[] { BattleScene.EnemyPrefab("Jeep", 50, 0) };
		TargetHealthScenarioEvent alarm = Event<TargetHealthScenarioEvent>(new Vector3(100, 0, 0));
		alarm.package = Package(1);
		// The tower must fall below half its health, and the alarm sends no more than two
		// packages.
		alarm.count = 2;
		alarm.healthRate = 0.5f;
		TriggerScenarioEvent ambush = Event<TriggerScenarioEvent>(new Vector3(100, 0, 0));
		ambush.id = 7;
		ambush.package = Package(1);
		ambush.package.spawners = new SEDSpawner[] { ambush.package.spawners[0], new SEDSpawner() };
		ambush.package.spawners[1].id = 3;
		ambush.count = 2;
		ambush.trigger = Make<PlayerTrigger>("Trigger");
		ambush.trigger.position = new Vector3(30, 0, 0);
		int packages = 0;
		ambush.onPackageSpawned += (e, p) => packages++;
		battle.Start();

		// 40 damage leaves the tower above the rate, so no enemy comes yet.
		tower.Hit(new Damage(40));
		Assert.Equal(0, battle.enemy.limit);
		// Three more hits of 20 raise the limit only to 2, the alarm's count.
		for (int i = 0; i < 3; i++)
			tower.Hit(new Damage(20));
		Assert.Equal(2, battle.enemy.limit);
		// Each pass enters the trigger at x = 28 and leaves to x = 15, making three entries; with
		// a count of 2 only two packages come, taking the limit from 2 to 4.
		for (int i = 0; i < 3; i++) {
			battle.robot.position = new Vector3(28, 0, 0);
			Engine.Step();
			battle.robot.position = new Vector3(15, 0, 0);
			Engine.Step();
		}
		Assert.Equal(4, battle.enemy.limit);
		// A bad spawner id is logged and skipped; the package still counts as spawned.
		Assert.Equal(2, packages);
		Assert.Contains("ScenarioEvent(7): Invalid spawn id.", Log);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void DestroyingTheRequiredTrucksWinsTheCaravanEvenOnTheLastWave () {
		BattleScene battle = BattleScene.Load("m03");
		battle.scenario.gameObject.AddComponent<CaravanAssaultScenarioView>();
		CaravanAssaultLogic logic = Logic<CaravanAssaultLogic>("Friendly");
		logic.strategy = Caravan(battle, new Vector3(60, 0, 0));
		logic.trucksCount = 2;
		// Within 2.2 s the last wave is already announced; killing its trucks makes 2/2, and the
		// log shows a win and no loss, so reaching the last wave does not lose the mission by
		// itself.
		logic.spawnScenarioEvent = Waves(new Vector3(10, 0, 0), 2);

		Engine.Run(2.2f);
		Assert.Contains("The last wave is coming!", Messages());
		Kill(battle.enemy);
		Engine.Run(0.5f);
		Assert.Equal("Trucks: 2/2", Status(battle));
		Assert.Contains("complete True", Log);
		Assert.DoesNotContain("complete False", Log);
	}

	[Fact]
	public void OilRushIsWonOnceTheWavesAreClearAndAnEmptyTruckDropsNoOil () {
		BattleScene battle = BattleScene.Load("m04");
		battle.scenario.gameObject.AddComponent<OilRushScenarioView>();
		OilRushLogic logic = Logic<OilRushLogic>("Friendly");
		logic.strategy = OilRush(battle, new Vector3(0, 0, 60), new Vector3(60, 0, 60));
		logic.spawnScenarioEvent = Waves(new Vector3(30, 0, 0), 1);

		Engine.Run(2.2f);
		// With storage left unset the friendly points read 5000.
		Assert.Equal(5000, battle.friendly.points);
		// The tower at z = 60 is far from the spawn at x = 30, so the trucks die empty, no
		// OilBonus appears, and clearing the single wave wins.
		Kill(battle.enemy);
		Engine.Run(1.5f);
		Assert.Null(Object.FindObjectOfType(typeof(OilBonus)));
		Assert.Contains("complete True", Log);
	}

	[Fact]
	public void AnOilTruckWithoutAStrategyStaysWhereItIs () {
		Truck truck = Vehicle<Truck>("OilTruck");
		OilTruckDriver driver = truck.gameObject.AddComponent<OilTruckDriver>();
		driver.unit = truck;
		truck.position = new Vector3(3, 0, 4);

		Assert.Equal(new Vector3(3, 0, 4), driver.GetDestinationPoint());
	}

	[Fact]
	public void AWaveWhoseUnitsLiveEndsWhenItsTimeIsUp () {
		BattleScene.Load("m01");
		Unit jeep = BattleScene.EnemyPrefab("Jeep", 50, 0);
		jeep.price = 100;
		GameObject pod = new GameObject("Pod");
		pod.active = false;
		pod.AddComponent<Animation>().clip = new AnimationClip("Land", 1f);
		UnitContainer container = pod.AddComponent<UnitContainer>();
		container.animations = new Animation[0];
		container.meshRenderer = pod.AddComponent<MeshRenderer>();
		container.landedEffect = Effect("Landed");
		Engine.RegisterPrefab("Pod", pod);
		WaveSpawner waves = Make<WaveSpawner>("Waves");
		waves.spawner = Make<Spawner>("Spawner");
		waves.spawner.order = container;
		waves.spawnAreaPoint = Area(Vector3.zero);
		WavesData data = Make<WavesData>("Data");
		// A fixed 0.5 s spawn delay and a 2 s wave time: the jeep has spawned within 2 s, and
		// although it stays alive the wave is over by 3 s.
		data.spawnDelay = new Interval(0.5f, 0.5f);
		data.waves = new WavesData.Wave[] { new WavesData.Wave() };
		data.waves[0].units = new Unit[] { jeep };
		data.waves[0].time = 2;
		waves.SetData(data);
		int spawned = 0;
		bool finished = false;
		waves.onUnitSpawned += unit => spawned++;
		waves.onWavesFinished += sender => finished = true;

		Engine.Run(2f);
		Assert.Equal(1, spawned);
		Assert.False(finished);
		Engine.Run(1f);
		Assert.True(finished);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void ASpeedUpRestoresTheSpeedRangeWhenItEnds () {
		BattleScene.Load("m01");
		Unit jeep = BattleScene.EnemyPrefab("Jeep", 50, 0).Instantiate(Vector3.zero, Quaternion.identity);
		RallyPointMovement movement = (RallyPointMovement)jeep.movement;
		SpeedUp speedUp = Make<SpeedUp>("SpeedUp");
		speedUp.speedUpRate = 2;
		speedUp.time = 1;

		// While applied the minimum speed reads 1, twice the 0.5 it returns to after the 1 s time,
		// with the maximum back at 1.
		speedUp.Apply(jeep);
		Assert.Equal(1f, movement.movementSpeed.min);
		Engine.Run(1.1f);
		Assert.Equal(0.5f, movement.movementSpeed.min);
		Assert.Equal(1f, movement.movementSpeed.max);
	}

	[Fact]
	public void Scenario2FeedsTheEventsTheirJsonAndItsDelegateLogsEveryTwentyTicksUntilItFinishes () {
		BattleScene battle = BattleScene.Load("m01");
		battle.enemySpawner.units = new Unit[] { BattleScene.EnemyPrefab("Jeep", 50, 0), BattleScene.EnemyPrefab("Tank", 50, 0) };
		battle.scenario.gameObject.AddComponent<ScenarioAssaultData>().targets = new Target[0];
		SpawnScenarioEvent waves = Event<SpawnScenarioEvent>(new Vector3(100, 0, 0));
		TriggerScenarioEvent ambush = Event<TriggerScenarioEvent>(Vector3.zero);
		ambush.id = 1;
		ambush.trigger = Make<PlayerTrigger>("Trigger");
		TargetHealthScenarioEvent alarm = Event<TargetHealthScenarioEvent>(Vector3.zero);
		alarm.id = 2;
		// All three events share two spawn areas: the waves event's own first area and one at z =
		// 100.
		waves.spawnAreas = ambush.spawnAreas = alarm.spawnAreas = new SpawnArea[] { waves.spawnAreas[0], Area(new Vector3(0, 0, 100)) };
		ScenarioDelegateSurvival survival = Delegate<ScenarioDelegateSurvival>(battle, waves, ambush, alarm);
		((PrefsScenarioDataProvider)survival.scenarioData.dataProvider).file = Data("Scenarios/Scenario0");
		survival.view = battle.scenario.gameObject.AddComponent<SurvivalScenarioView>();

		Engine.Step();
		Assert.Contains("Deserialize succeed.", Log);
		Assert.Equal(3, waves.waves.Length);
		Assert.Equal(2, waves.waves[1].packages[1].unitLimit);
		Assert.Equal(2, ambush.package.spawners[0].units[0].count);
		Assert.Equal(0.5f, alarm.healthRate);
		Assert.Equal("Wave: 1/3", Status(battle));
		Engine.Run(1.2f);
		Assert.Equal(3, battle.enemy.limit);
		// The count of log lines starting with "wave " tracks the delegate's periodic log.
		Assert.Contains("wave 1, waves 3, enemies 3", Log);
		Assert.Equal(3, Lines("wave "));
		// Each check kills the enemies until the delegate logs wave 3 of 3 with none left.
		Assert.True(RunUntil(() => { Kill(battle.enemy); return Log.Contains("wave 3, waves 3, enemies 0"); }, 10));
		// After that line the delegate stops logging: 2 s later the count is unchanged, and
		// FinishScenario has not been called.
		int logged = Lines("wave ");
		Engine.Run(2f);
		Assert.Equal(logged, Lines("wave "));
		Assert.DoesNotContain("FinishScenario", Log);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void TheAssaultAndCaravanDelegatesFinishOnTheirRulesAndThenStopLogging () {
		BattleScene battle = BattleScene.Load("m02");
		// An empty events list under the mission's key, so both delegates load their data with no
		// spawn events.
		PlayerPrefs.SetString("m02", "{\"events\":[]}");
		BreakableTarget gate = Building("Gate");
		ScenarioDelegateBaseAssault assault = Delegate<ScenarioDelegateBaseAssault>(battle);
		assault.objectiveBonus = Make<ObjectiveBonus>("Objectives");
		assault.objectiveBonus.objectives = new List<ObjectivePoint> { Objective("Gates", gate) };
		assault.objectiveBonus.bonusDrops = new BonusDrop[0];
		assault.view = battle.scenario.gameObject.AddComponent<AssaultScenatioView>();
		ScenarioDelegateCaravanAssault caravan = Delegate<ScenarioDelegateCaravanAssault>(battle);
		caravan.trucksCount = 1;
		caravan.strategy = Tagged<CaravanStrategy>("Strategy");
		caravan.view = battle.scenario.gameObject.AddComponent<CaravanAssaultScenarioView>();

		Engine.Run(1f);
		Assert.Contains("objective 0, objectives 1, enemies 0", Log);
		// Without a spawn event the caravan's waves stay -1, so it never loses.
		Assert.Contains("trucksCount 1, strategy.trucksDestroyed 0, enemies 0", Log);
		Kill(gate);
		// trucksDestroyed is set straight to the required 1, meeting the caravan's rule without
		// spawning trucks.
		caravan.strategy.trucksDestroyed = 1;
		Engine.Run(0.5f);
		Assert.Contains("objective 1, objectives 1, enemies 0", Log);
		Assert.Contains("trucksDestroyed 1", Log);
		// Once both delegates have finished, their log lines stop growing over the next second.
		int logged = Lines("objective ") + Lines("trucksCount ");
		Engine.Run(1f);
		Assert.Equal(logged, Lines("objective ") + Lines("trucksCount "));
		Assert.Equal("", Errors);
	}

	/// <summary>
	/// A delegate on the friendly side, fed by its own ScenarioData (the events) from PlayerPrefs under
	/// the mission's key or the provider's file, driven by its own Scenario2.
	/// </summary>
	static T Delegate<T> (BattleScene battle, params ScenarioEvent[] events) where T : ScenarioDelegate {
		// Data, provider and Scenario2 are all made under the delegate, and Scenario2 is linked
		// back to it so it drives this delegate.
		T scenarioDelegate = Make<T>(typeof(T).Name);
		scenarioDelegate.fraction = battle.friendly;
		scenarioDelegate.scenarioData = Make<ScenarioData>("Data", scenarioDelegate);
		scenarioDelegate.scenarioData.events = events;
		scenarioDelegate.scenarioData.dataProvider = scenarioDelegate.gameObject.AddComponent<PrefsScenarioDataProvider>();
		Make<Scenario2>("Scenario2", scenarioDelegate).scenarioDelegate = scenarioDelegate;
		return scenarioDelegate;
	}

	/// <summary>
	/// Counts log lines that begin with start after a newline: each removed "\n" + start drops one
	/// separator, so the split count falls by one per match. For "a\nwave 1\nwave 2" the split
	/// gives 3 and "a12" gives 1, so 2. A match at the very start of the log is not counted.
	/// </summary>
	int Lines (string start) {
		return Log.Split('\n').Length - Log.Replace("\n" + start, "").Split('\n').Length;
	}
}
