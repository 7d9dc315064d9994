using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Base of the issue 12 tests: builds what a mode's scene holds beyond <see cref="BattleScene"/>
/// (logic, events, strategies, vehicles, buildings, bonuses, effects); the test's hand in the battle
/// is Kill and RunUntil.
/// </summary>
public abstract class ModeTest : GameTest {

	/// <summary>A mode's logic with that tag, the robot's spawn area at the origin.</summary>
	protected static T Logic<T> (string tag) where T : Component {
		T logic = Tagged<T>(typeof(T).Name, tag);
		typeof(T).GetField("heroSpawnArea").SetValue(logic, Area(Vector3.zero));
		return logic;
	}

	protected static T Tagged<T> (string name, string tag = "Enemy") where T : Component {
		T component = new GameObject(name).AddComponent<T>();
		component.gameObject.tag = tag;
		return component;
	}

	/// <summary>
	/// An enemy vehicle prefab (asset, activate once built) on the hittable layer: 50 health, a
	/// RallyPointMovement at 10 a second, a UnitView, no weapon.
	/// </summary>
	protected static T Vehicle<T> (string name) where T : Unit {
		GameObject go = new GameObject(name);
		go.active = false;
		go.tag = "Enemy";
		go.layer = 15;
		go.AddComponent<BoxCollider>();
		T unit = go.AddComponent<T>();
		unit.armor.health = 50;
		unit.movement = go.AddComponent<RallyPointMovement>();
		unit.movement.maxSpeed = 10;
		unit.view = go.AddComponent<UnitView>();
		Engine.RegisterPrefab(name, go);
		return unit;
	}

	/// <summary>A spawn area without points: everything appears at its position.</summary>
	protected static SpawnArea Area (Vector3 position) {
		SpawnAreaPoint area = new GameObject("Area").AddComponent<SpawnAreaPoint>();
		area.spawnPoints = new SpawnPoint[0];
		area.position = position;
		return area;
	}

	/// <summary>count units of prefab 0 from spawn area 0, once the enemy limit is down to unitLimit.</summary>
	protected static SEDPackage Package (int count, int unitLimit = 0) {
		SEDPackage package = new SEDPackage();
		package.unitLimit = unitLimit;
		package.spawners = new SEDSpawner[] { new SEDSpawner() };
		package.spawners[0].units = new SEDUnit[] { new SEDUnit() };
		package.spawners[0].units[0].count = count;
		return package;
	}

	protected static T Event<T> (Vector3 area) where T : ScenarioEvent {
		T e = Tagged<T>(typeof(T).Name);
		e.spawnAreas = new SpawnArea[] { Area(area) };
		return e;
	}

	/// <summary>Waves of count units each, from one area.</summary>
	protected static SpawnScenarioEvent Waves (Vector3 area, params int[] counts) {
		SpawnScenarioEvent waves = Event<SpawnScenarioEvent>(area);
		waves.waves = new SEDWave[counts.Length];
		for (int i = 0; i < counts.Length; i++) {
			waves.waves[i] = new SEDWave();
			waves.waves[i].packages = new SEDPackage[] { Package(counts[i]) };
		}
		return waves;
	}

	protected static void Kill (Fraction fraction) {
		foreach (Target target in fraction.units.ToArray())
			Kill(target);
	}

	protected static void Kill (Target target) {
		target.Hit(new Damage(target.armor.health * 2));
	}

	protected static string Status (BattleScene battle) {
		return battle.hud.scenarioStatusText.text;
	}

	/// <summary>The game messages on screen now (they fade within a second).</summary>
	protected static string Messages () {
		string texts = "";
		foreach (Object found in Object.FindObjectsOfType(typeof(GameMessage)))
			texts += ((GameMessage)found).textView.text + " | ";
		return texts;
	}

	/// <summary>A building that stays as a ruin when destroyed.</summary>
	protected static BreakableTarget Building (string name) {
		GameObject go = new GameObject(name);
		go.AddComponent<BoxCollider>();
		BreakableTarget target = go.AddComponent<BreakableTarget>();
		target.stages = new List<FractureStage>();
		target.disableComponents = new List<Behaviour>();
		return target;
	}

	protected static ObjectivePoint Objective (string name, params Target[] targets) {
		ObjectivePoint objective = new GameObject(name).AddComponent<ObjectivePoint>();
		objective.targets = new List<Target>(targets);
		return objective;
	}

	/// <summary>A bonus prefab picked up within 2 units, with its pick-up effect.</summary>
	protected static T Bonus<T> (string name) where T : Bonus {
		T bonus = Tagged<T>(name, "Bonus");
		bonus.range = 2;
		bonus.effect = Effect(name + "Effect");
		Engine.RegisterPrefab(name, bonus);
		return bonus;
	}

	/// <summary>An effect prefab that removes itself after lifeTime seconds.</summary>
	protected static Effect Effect (string name, float lifeTime = 1000) {
		return Effect<Effect>(name, lifeTime);
	}

	protected static T Effect<T> (string name, float lifeTime) where T : Effect {
		T effect = new GameObject(name).AddComponent<T>();
		effect.autoRemoveTime = lifeTime;
		Engine.RegisterPrefab(name, effect);
		return effect;
	}

	protected static List<Effect> Live (string name) {
		List<Effect> found = new List<Effect>();
		foreach (Object o in Object.FindObjectsOfType(typeof(Effect))) {
			if (o.name == name)
				found.Add((Effect)o);
		}
		return found;
	}

	/// <summary>Steps until the condition holds, at most seconds; true if it came.</summary>
	protected static bool RunUntil (Func<bool> condition, float seconds) {
		for (float t = 0; t < seconds && !condition(); t += Engine.frameStep)
			Engine.Step();
		return condition();
	}

	/// <summary>
	/// The "Enemy" CaravanStrategy over the route, and the spawner's truck (prefab 0): driven by an
	/// AmmoTruckDriver and its BotCaravanBehaviour; the driver plays an "Escape" effect at the end.
	/// </summary>
	protected static CaravanStrategy Caravan (BattleScene battle, params Vector3[] route) {
		Unit truck = Vehicle<Unit>("Truck");
		AmmoTruckDriver driver = truck.gameObject.AddComponent<AmmoTruckDriver>();
		driver.unit = truck;
		driver.defaultBehaviour = truck.gameObject.AddComponent<BotCaravanBehaviour>();
		driver.escapeSoundEffect = Effect("Escape");
		truck.gameObject.active = true;
		battle.enemySpawner.units = new Unit[] { truck };
		CaravanStrategy strategy = Tagged<CaravanStrategy>("Strategy");
		strategy.points = new Area[route.Length];
		for (int i = 0; i < route.Length; i++) {
			strategy.points[i] = new GameObject("Point").AddComponent<Area>();
			strategy.points[i].position = route[i];
		}
		return strategy;
	}

	/// <summary>
	/// The "Enemy" OilRushStrategy (one refuel, one escape point) and the spawner's oil truck (prefab
	/// 0), filling its 100 at 640 a second, driven by OilTruckDriver and BotOilTruckBehaviour, dropping
	/// its oil as an OilBonus.
	/// </summary>
	protected static OilRushStrategy OilRush (BattleScene battle, Vector3 refuel, Vector3 escape) {
		Truck truck = Vehicle<Truck>("OilTruck");
		GameObject go = truck.gameObject;
		truck.tankRefuelSpeed = 640;
		truck.unloadTankEffect = Effect("Unload");
		OilTruckDriver driver = go.AddComponent<OilTruckDriver>();
		driver.unit = truck;
		driver.defaultBehaviour = go.AddComponent<BotOilTruckBehaviour>();
		TargetDrop drop = go.AddComponent<TargetDrop>();
		drop.target = truck;
		drop.bonusDrops = new BonusDrop[] { new BonusDrop(Bonus<OilBonus>("Oil"), 1, 0) };
		go.active = true;
		battle.enemySpawner.units = new Unit[] { truck };
		OilRushStrategy strategy = Tagged<OilRushStrategy>("Strategy");
		strategy.refuelPoints = new ControlPoint[] { Make<NearestPoint>("Refuel") };
		strategy.refuelPoints[0].position = refuel;
		strategy.escapePoints = new ControlPoint[] { Make<EscapePoint>("Escape") };
		strategy.escapePoints[0].position = escape;
		return strategy;
	}

	/// <summary>
	/// A "Friendly" oil tower (range 6): an emitter with one long-lived particle, a pointer mark placed
	/// switched off, the "OilSteal" effect; and the PointersController among the Player's listeners.
	/// </summary>
	protected static OilTower OilTower (BattleScene battle, Vector3 position) {
		battle.player.listeners.Add(Make<PointersController>("Pointers"));
		OilTower tower = Tagged<OilTower>("OilTower", "Friendly");
		tower.position = position;
		tower.range = 6;
		tower.emitter = Make<GeometryEmitter>("Emitter");
		GELifetimeComponent lifetime = tower.emitter.gameObject.AddComponent<GELifetimeComponent>();
		lifetime.lifeTime = new Interval(100);
		Make<GELifetimeParticle>("Particle", lifetime);
		tower.emitter.components = new GEComponent[] { lifetime };
		tower.pointerMark = Make<PointerMarkOilTower>("Mark");
		tower.pointerMark.enabled = false;
		tower.pointerMark.arrowPrefab = Make<PointerArrow>("Arrow");
		Engine.RegisterPrefab("Arrow", tower.pointerMark.arrowPrefab);
		tower.oilStealEffectPrefab = Effect("OilSteal");
		return tower;
	}
}

/// <summary>
/// An EmitPoint that counts the particles placed on it (the stand-in particle emitter shows none).
/// </summary>
public class CountingEmitPoint : EmitPoint {
	public int points;

	public override Vector3 GetPoint () {
		points++;
		return base.GetPoint();
	}
}
