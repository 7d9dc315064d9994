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
		Engine.Step();

		SimpleDamage shell = Make<SimpleDamage>("Shell");
		shell.damage = 40;
		shell.Apply(unit);
		shell.Apply(unit);
		Assert.Equal(0.2f, unit.armor.rate, 3);
		Assert.Equal(1, fraction.limit);
		Assert.True(unit.gameObject.active);

		shell.Apply(unit);
		Assert.Equal(3, hits);
		Assert.Equal(1, destroyed);
		Assert.Equal(0, fraction.limit);
		Assert.False(unit.gameObject.active);
	}
}
