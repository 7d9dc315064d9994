/*
 * Tests combat against the stepped engine: armor damage through to destruction and removal from a
 * fraction, an explosion switching components off and back on, a cluster mount splitting damage
 * over rotated points, and a side turret that fires only inside its arc. Each test builds its
 * objects by hand with Make and fills the fields a prefab would hold. It then steps the engine
 * once so the components run before the test acts on them.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CombatTests : GameTest {

	[Fact]
	public void AUnitTakesDamageThroughItsArmorUntilItExplodesAndLeavesItsFraction () {
		Make<SceneResources>("SceneResources");
		GameObject enemies = new GameObject("Enemies");
		enemies.tag = "Enemy";
		Fraction fraction = enemies.AddComponent<Fraction>();

		Unit unit = Make<Unit>("Tank");
		unit.tag = "Enemy";
		unit.movement = unit.gameObject.AddComponent<RallyPointMovement>();
		unit.view = unit.gameObject.AddComponent<UnitView>();
		unit.armor.health = 100;
		fraction.AddUnit(unit);
		int hits = 0, destroyed = 0;
		unit.onHit += (target) => hits++;
		unit.onDestroyed += (target) => destroyed++;
		// One step lets the new components run before the first hit lands.
		Engine.Step();

		SimpleDamage shell = Make<SimpleDamage>("Shell");
		shell.damage = 40;
		shell.Apply(unit);
		shell.Apply(unit);
		// Two 40-point hits leave 20 of 100 health, so the armor rate is 20/100 = 0.2, compared to
		// three decimals.
		Assert.Equal(0.2f, unit.armor.rate, 3);
		// The damaged unit still counts toward the fraction's limit of one.
		Assert.Equal(1, fraction.limit);
		Assert.True(unit.gameObject.active);

		// The third hit goes past the remaining 20. onHit fires for every hit, the lethal one
		// included, and onDestroyed fires once. The unit leaves the fraction and its object is
		// switched off.
		shell.Apply(unit);
		Assert.Equal(3, hits);
		Assert.Equal(1, destroyed);
		Assert.Equal(0, fraction.limit);
		Assert.False(unit.gameObject.active);
	}

	[Fact]
	public void ATargetExplosionSwitchesItsComponentsOffAtZeroArmorAndBackOnForTheReusedTarget () {
		GameObject tower = new GameObject("Tower");
		// The object stays inactive while components are added and wired, so they only wake at the
		// activation below with their fields already set.
		tower.active = false;
		Target target = tower.AddComponent<Target>();
		tower.AddComponent<SphereCollider>();
		UnitView lamp = tower.AddComponent<UnitView>();
		TargetExplosion explosion = tower.AddComponent<TargetExplosion>();
		explosion.target = target;
		// With an empty stage list, the explosion does nothing here but disable the listed
		// components and the collider.
		explosion.stages = new List<TargetExplosion.TargetExplosionStage>();
		explosion.disableComponents = new List<MonoBehaviour> { lamp };
		tower.active = true;
		Engine.Step();

		SimpleDamage shell = Make<SimpleDamage>("Shell");
		shell.damage = 100;
		// The test expects this single 100-point hit to bring the fresh target's armor to zero.
		shell.Apply(target);
		Assert.False(target.collider.enabled);
		Assert.False(lamp.enabled);

		// Switching the tower off and on again stands for the target being reused. The components
		// are expected to be enabled again.
		tower.SetActiveRecursively(false);
		tower.SetActiveRecursively(true);
		Assert.True(target.collider.enabled);
		Assert.True(lamp.enabled);
	}

	[Fact]
	public void TheClusterMountSplitsTheDamageOverItsPointsTurnedWithTheRobot () {
		Make<SceneResources>("SceneResources");
		RobotMountAmmoCluster cluster = Make<RobotMountAmmoCluster>("Cluster");
		cluster.mountPrefab = BattleScene.Prefab<Mount>("Rocket");
		// Two points one unit to each side of the cluster, parented to it so they turn with it.
		cluster.points = new Transform[] { new GameObject("Left").transform, new GameObject("Right").transform };
		cluster.points[0].parent = cluster.points[1].parent = cluster.transform;
		cluster.points[0].localPosition = new Vector3(-1, 0, 0);
		cluster.points[1].localPosition = new Vector3(1, 0, 0);

		// A 90° turn about Y takes local (-1,0,0) to (0,0,1) and (1,0,0) to (0,0,-1). Added to
		// (10,0,0), that gives the two positions checked below. The 30 damage split over two
		// points gives 15 each.
		cluster.Use(new Vector3(10, 0, 0), Quaternion.Euler(new Vector3(0, 90, 0)), 30f);

		Object[] rockets = Object.FindObjectsOfType(typeof(Mount));
		Assert.Equal(2, rockets.Length);
		foreach (Vector3 point in new Vector3[] { new Vector3(10, 0, 1), new Vector3(10, 0, -1) })
			Assert.Contains(rockets, rocket => Vector3.Distance(((Mount)rocket).position, point) < 0.01f && ((Mount)rocket).damage == 15f);
	}

	[Fact]
	public void ATractorSideTurretFiresOnlyAtAnEnemyInsideItsArc () {
		Fraction friendly = Make<Fraction>("Friendly");
		friendly.tag = "Friendly";
		friendly.enemy = Make<Fraction>("Enemies");
		TractorTurret turret = Make<TractorTurret>("Tractor");
		turret.weapon = turret.gameObject.AddComponent<Weapon>();
		turret.weapon.aimBehaviour = turret.gameObject.AddComponent<WeaponAimBehaviour>();
		turret.view = turret.gameObject.AddComponent<UnitView>();
		TractorTurretController side = Make<TractorTurretController>("SideGun", turret);
		side.tag = "Friendly";
		// The side gun is turned 90° about Y under the turret. The test expects (5,0,-5) to lie
		// outside its arc and (5,0,5) inside it.
		side.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
		side.turret = turret;
		side.root = turret;
		Target tank = Make<Target>("Tank");
		tank.position = new Vector3(5, 0, -5);
		friendly.enemy.AddUnit(tank);
		int shots = 0;
		turret.weapon.onFire += weapon => shots++;

		Engine.Run(1f);
		Assert.Equal(0, shots);
		tank.position = new Vector3(5, 0, 5);
		Engine.Run(0.2f);
		// Any shot within 0.2 s after the tank enters the arc passes. The upper bound only rules
		// out an absurd count.
		Assert.InRange(shots, 1, 100);
	}
}
