/*
 * Tests for debug and benchmark components, each placed alone in a scene. They cover frame,
 * texture, lerp and cube readouts, PoolCheck's firing rate, effect benchmarks that reuse pooled
 * effects, spawn-area and bonus-map checks, cheat keys, and MainButtonsTest. Where a component
 * keeps its result in a private field, Private reads it by reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 7 (issue 12): the debug, benchmark and check components, each placed in a scene on its own.
/// </summary>
public class ModeHelperTests : ModeTest {

	[Fact]
	public void ReadoutsCountFramesReadTheTextureSizeTimeAnEmptyLoopAndPinTheCube () {
		FPSCounter fps = Make<FPSCounter>("FPS");
		TextureSize size = Make<TextureSize>("Texture");
		size.gameObject.AddComponent<MeshRenderer>().material = new Material();
		size.renderer.material.mainTexture = new Texture2D(256, 128);
		LerpCheck lerp = Make<LerpCheck>("Lerp");
		lerp.log = lerp.gameObject.AddComponent<GUIText>();
		CubeTest cube = Make<CubeTest>("Cube");
		cube.transform.position = new Vector3(1, 2, 3);

		// The first step lets the cube record (1, 2, 3); after moving it to zero, Run shows it is
		// put back.
		Engine.Step();
		cube.transform.position = Vector3.zero;
		Engine.Run(1.1f);

		// With 0.02 s frames, one second is 50 frames.
		Assert.Equal(50, Private(fps, "fps"));
		// Width and height come from the 256 by 128 texture on the renderer.
		Assert.Equal(256, Private(size, "width"));
		Assert.Equal(128, Private(size, "height"));
		Assert.Equal("0", lerp.log.text);
		Assert.Equal(new Vector3(1, 2, 3), cube.transform.position);
	}

	[Fact]
	public void PoolCheckFiresItsWeaponShotsTimesASecond () {
		PoolCheck check = Make<PoolCheck>("PoolCheck");
		check.weapon = Make<Weapon>("Gun");
		check.shots = 10;
		int fired = 0;
		check.weapon.onFire += w => fired++;

		Engine.Run(1f);

		// Ten shots a second over 1 s, with some slack for frame timing at either end.
		Assert.InRange(fired, 8, 10);
	}

	[Fact]
	public void EffectBenchmarksTakeTheirEffectsFromThePoolAroundThemselves () {
		Make<SceneResources>("SceneResources");
		ExplosionCheck explosions = Make<ExplosionCheck>("ExplosionCheck");
		explosions.position = new Vector3(100, 0, 0);
		// Scorches last 0.5 s, so they return to the pool during the 2 s run.
		explosions.scorch = Effect<Scorch>("Scorch", 0.5f);
		explosions.area = new Vector3(2, 0, 2);
		explosions.delay = 0.1f;
		ParticleTest particles = Make<ParticleTest>("ParticleTest");
		particles.position = new Vector3(0, 0, 100);
		particles.effect = Effect("Spark", 10f);
		// Every spark must fall within this radius 3 of the position.
		particles.raduis = 3;
		particles.delay = 0.1f;
		Test test = Make<Test>("Test");
		test.oldEffect = Effect("Old", 10f);
		test.newEffect = Effect("New", 10f);
		test.posInterval = new Interval(-1, 1);
		test.cyclesTotal = 4;

		Engine.Run(2f);

		// Scorches live 0.5 s and go back to the pool, so about five exist at a time, all reused.
		List<Effect> scorches = Live("Scorch");
		Assert.InRange(scorches.Count, 4, 6);
		foreach (Effect scorch in scorches)
			Assert.True(Mathf.Abs(scorch.position.x - 100) <= 2 && Mathf.Abs(scorch.position.z) <= 2);
		// "> delay" with 0.02 s frames: one spark every sixth frame, none returned within 10 s.
		Assert.InRange(Live("Spark").Count, 16, 17);
		foreach (Effect spark in Live("Spark"))
			Assert.True(Vector3.Distance(spark.position, particles.position) <= 3.001f);
		// Start counts a cycle off, the first step spawns three old effects and switches at half.
		Assert.Equal(3, Live("Old").Count);
		Assert.Equal(6, Live("New").Count);
	}

	[Fact]
	public void CheckSpawnAreaAndCheckBonusMapMoveToTheirPoints () {
		SpawnPoint area = Make<SpawnPoint>("Area");
		area.position = new Vector3(10, 0, 0);
		area.blockSize = 2;
		area.cols = 2;
		area.rows = 1;
		CheckSpawnArea spawnCheck = Make<CheckSpawnArea>("CheckSpawnArea");
		spawnCheck.spawnArea = area;
		BonusMap map = Make<BonusMap>("BonusMap");
		map.cacheMap = new bool[map.rows * map.cols];
		// The index is row * cols + col, so row 11, col 11 is one cell past (10, 11), at (4, 0,
		// 4).
		map.cacheMap[11 * map.cols + 11] = true;
		CheckBonusMap mapCheck = Make<CheckBonusMap>("CheckBonusMap");
		mapCheck.bonusMap = map;

		Engine.Run(1.1f);
		// Two blocks of 2 around x 10 give the points 9 and 11. The check moves to the first after
		// about a second and to the second after two.
		Assert.Equal(new Vector3(9, 0, 0), spawnCheck.position);
		Assert.Equal(new Vector3(4, 0, 4), mapCheck.position);

		Engine.Run(1f);
		Assert.Equal(new Vector3(11, 0, 0), spawnCheck.position);
	}

	[Fact]
	public void TheBonusMapFindsTheOpenCellOfAPointAndASpawnPointDrawsEachOfItsPoints () {
		BonusMap map = Make<BonusMap>("BonusMap");
		map.cacheMap = new bool[map.rows * map.cols];
		map.cacheMap[10 * map.cols + 11] = true;
		// Cells of 4: cell (10, 11) lies at (0, 0, 4).
		Assert.True(map.IsOpened(new Vector3(0, 0, 4)));
		// The index overload with row 9 finds that cell closed.
		Assert.False(map.IsOpened(9, map.cols + 11));

		// A fixed seed keeps the 40 draws repeatable; they are expected to cover the point's 4
		// positions.
		Random.seed = 5;
		SpawnPoint point = Make<SpawnPoint>("Point");
		HashSet<Vector3> drawn = new HashSet<Vector3>();
		for (int i = 0; i < 40; i++)
			drawn.Add(point.randomPoint);
		Assert.Equal(4, drawn.Count);
	}

	[Fact]
	public void CheatKeysHealTheRobotWinWithTheRewardsAndFail () {
		BattleScene battle = BattleScene.Load("m01");
		Cheats cheats = Make<Cheats>("Cheats");
		battle.player.listeners.Add(cheats);
		battle.Start();
		// Exp and cash are read before the win so the rewards can be compared.
		int exp = PlayerInfo.current.exp;
		int cash = PlayerInfo.current.cash.count;

		battle.robot.armor.SetInjury(0.5f);
		// H restores the half-injured armor to full.
		Press(KeyCode.H);
		Assert.Equal(1f, battle.robot.armor.rate);

		// W logs the completion at once, and after 3.1 s the mission is complete with its exp
		// reward and more cash.
		Press(KeyCode.W);
		Assert.Contains("complete True", Log);
		Engine.Run(3.1f);
		Assert.True(battle.mission.complete);
		Assert.Equal(exp + battle.mission.expReward, PlayerInfo.current.exp);
		Assert.True(PlayerInfo.current.cash.count > cash);

		// F logs a failed completion.
		Press(KeyCode.F);
		Assert.Contains("complete False", Log);
	}

	[Fact]
	public void MainButtonsTestButtonsDoNothingAndItsInAppButtonStartsNoPurchase () {
		// The shop data must exist for the in-app button to show the CashPack1 object.
		Prefabs.ShopData();
		IAP.purchases.Clear();
		UIManager manager = Scenes.UI();
		UIScreenElement element = Scenes.ScreenElement<UIScreenElement>("MainTest", manager);
		MainButtonsTest test = element.gameObject.AddComponent<MainButtonsTest>();
		test.rateButton = Scenes.Button("Rate", element, -100);
		test.feedbackButton = Scenes.Button("Feedback", element, -50);
		test.moreGamesButton = Scenes.Button("MoreGames", element, 0);
		test.inappButton = Scenes.Button("InApp", element, 50);
		Engine.Step();

		Click(test.rateButton);
		Click(test.feedbackButton);
		Click(test.moreGamesButton);
		Click(test.inappButton);

		// The in-app button shows the shop pack but starts no purchase, and no button opens a URL.
		Assert.NotNull(GameObject.Find("CashPack1"));
		Assert.Empty(IAP.purchases);
		Assert.DoesNotContain("OpenURL", Log);
		Assert.Equal("", Errors);
	}

	static object Private (object target, string field) {
		// GetField on the runtime type finds only private fields declared on that type, not a base
		// class's. A missing field makes GetField return null, and GetValue then throws.
		return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}
}
