/*
 * Tests loading a campaign mission into its battle scene: the switch to that scene, a single
 * current MissionInfo, and enemies spawned there being scaled. Engine.sceneLoader runs on each
 * scene load and creates the objects that scene holds, such as MissionLoader, SceneResources and
 * an enemy spawner. ElementLoaderPrefab and ScaledEnemyPrefab register the prefabs these objects
 * depend on. Restart and the additive LevelSource scene are checked through the log text and the
 * number of callbacks.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Loading a mission into a battle scene (job 10): MissionLoader's ElementLoader chain, enemies
/// scaled by the mission level, restart, and the additive "LevelSource" scene.
/// </summary>
public class CampaignLoadTests : GameTest {

	[Fact]
	public void AnAcceptedMissionBecomesCurrentInItsBattleSceneAndScalesItsEnemies () {
		Prefabs.Campaign();
		ElementLoaderPrefab();
		Unit enemy = ScaledEnemyPrefab();
		UnitSpawnerByID spawner = null;
		// Scene names come from the Scene enum, so the mission's scene name "Battle3" resolves to
		// a loadable level.
		Engine.levelNames = Enum.GetNames(typeof(Scene));
		// This runs when Battle3 loads and builds its resources, mission loader and enemy spawner;
		// the spawner is captured so units can be spawned after the load.
		Engine.sceneLoader = name => {
			Make<SceneResources>("SceneResources");
			Make<MissionLoader>("MissionLoader");
			spawner = Make<UnitSpawnerByID>("EnemySpawner");
			spawner.tag = "Enemy";
			spawner.units = new Unit[] { enemy };
		};

		Campaign.Find().GetMissionByName("m03").Load();
		// 0.1 seconds of engine time lets both the scene load and the mission loader's work
		// finish.
		Engine.Run(0.1f);

		Assert.Equal("Battle3", Application.loadedLevelName);
		Assert.Equal("m03", MissionInfo.current.name);
		Assert.Same(MissionInfo.current, Game.currentMission);
		Unit spawned = null;
		spawner.onUnitSpawned += u => spawned = u;
		spawner.Spawn(0, Vector3.zero, 1, Quaternion.identity);
		// m03 multiplies both values by 1.3: 100 armor becomes 130 and 10 damage becomes 13. The
		// prefab keeps 100, so only the spawned copy is scaled.
		Assert.Equal(130f, spawned.armor.health, 3);
		Assert.Equal(13f, spawned.weapon.damage, 3);
		Assert.Equal(100f, enemy.armor.health);
	}

	[Fact]
	public void EveryMissionLoadedInOneRunLeavesOneCloneThatIsCurrent () {
		Prefabs.Campaign();
		ElementLoaderPrefab();
		MenuScenes.Levels(name => Make<MissionLoader>("MissionLoader"));

		// Loading m02 and then m04 in one run must still leave exactly one MissionInfo, so the
		// clone from m02 does not survive the load of m04.
		foreach (string name in new string[] { "m02", "m04" }) {
			Campaign.Find().GetMissionByName(name).Load();
			Engine.Run(0.1f);
			UnityEngine.Object[] clones = UnityEngine.Object.FindObjectsOfType(typeof(MissionInfo));
			Assert.Single(clones);
			Assert.Same(clones[0], MissionInfo.current);
			Assert.Same(clones[0], Game.currentMission);
			Assert.Equal(name, MissionInfo.current.name);
		}
	}

	[Fact]
	public void RestartReloadsTheCurrentMissionOrSaysThereIsNone () {
		Prefabs.Campaign();
		Engine.levelNames = Enum.GetNames(typeof(Scene));
		// Before any mission is loaded, restart only logs that there is none.
		Game.RestartLevel();
		Assert.Contains("Current mission not found", Log);

		Campaign.Find().LoadMission("m02");
		Game.RestartLevel();
		// One step is enough for the restart to reload Battle2 and store the mission name.
		Engine.Step();

		Assert.Equal("Battle2", Application.loadedLevelName);
		Assert.Equal("m02", PlayerPrefs.GetString("MissionName"));
	}

	[Fact]
	public void LevelSourceIsLoadedOnceForEveryListenerWaitingOnIt () {
		Engine.sceneLoader = name => {
			Debug.Log("Load " + name);
			Make<ResourceLoader>("ResourceLoader");
		};
		int calls = 0;
		// Both listeners are registered before any step, so they share a single load of
		// LevelSource and both fire.
		ResourceLoader.Load(() => calls++);
		ResourceLoader.Load(() => calls++);
		Engine.Step();
		Engine.Step();
		Assert.Equal(2, calls);

		// After the first load has completed, a new call loads the scene again, so three listeners
		// produce two "Load LevelSource" lines.
		ResourceLoader.Load(() => calls++);
		Engine.Step();
		Engine.Step();
		Assert.Equal(3, calls);
		Assert.Equal(2, Regex.Matches(Log, "Load LevelSource").Count);
	}

	/// <summary>
	/// The "ElementLoader" resource with its component manager and object spawner prefabs.
	/// </summary>
	static void ElementLoaderPrefab () {
		ElementLoader loader = new GameObject("ElementLoader").AddComponent<ElementLoader>();
		loader.componentManager = LoadingElementPrefab("ComponentManager");
		loader.objectSpawner = LoadingElementPrefab("ObjectSpawner");
		// The loader and both of its loading elements are registered under their names, so the
		// mission load can instantiate them.
		Engine.RegisterPrefab("ElementLoader", loader.gameObject);
	}

	static LoadingElement LoadingElementPrefab (string name) {
		LoadingElement element = new GameObject(name).AddComponent<LoadingElement>();
		Engine.RegisterPrefab(name, element.gameObject);
		return element;
	}

	/// <summary>
	/// An enemy with 100 armor whose weapon fires a 10-damage shell, with the armor and weapon damage
	/// configs its prefab carries.
	/// </summary>
	static Unit ScaledEnemyPrefab () {
		// This enemy has 100 armor; the asserts on scaling start from this value and from the
		// shell's damage of 10.
		Unit enemy = BattleScene.EnemyPrefab("Soldier", 100, 5);
		GameObject shell = new GameObject("Shell");
		// The shell is kept inactive, so it exists only as a registered prefab and does not act in
		// the scene.
		shell.active = false;
		shell.AddComponent<Mount>().damage = 10;
		Engine.RegisterPrefab("Shell", shell);
		enemy.weapon.mount = shell.GetComponent<Mount>();
		// Both configs target this enemy and its weapon, so scaling reaches the armor and the
		// damage of each spawned copy.
		enemy.gameObject.AddComponent<ArmorConfig>().target = enemy;
		WeaponDamageConfig damage = enemy.gameObject.AddComponent<WeaponDamageConfig>();
		damage.target = enemy;
		damage.weapon = enemy.weapon;
		return enemy;
	}
}
