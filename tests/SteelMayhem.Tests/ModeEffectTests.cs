/*
 * Battle tests for effects, built from the ModeTest helpers. They cover the DynamicCamera
 * following the robot, HUD border marks pointing at hidden objectives and enemies, and a pointer
 * mark kept across a respawn. They also cover GameMessage and Effect reuse, particle spawners
 * counted through CountingEmitPoint, and platform switchers that act only on a 4:3 screen. Each
 * test builds its objects, advances the engine with Step or Run, then asserts positions, show
 * flags and counts.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Issue 12, job 6: the camera, the border and pointer marks, messages, pooled effects, particle
/// spawners and emitters, and the platform switchers.
/// </summary>
public class ModeEffectTests : ModeTest {

	[Fact]
	public void TheCameraFollowsTheRobotAndTheBorderMarksPointAtWhatIsOutOfSight () {
		BattleScene battle = BattleScene.Load("m02");
		Camera camera = Make<Camera>("MainCamera");
		camera.transform.rotation = Quaternion.Euler(new Vector3(60, 0, 0));
		DynamicCamera follow = Make<DynamicCamera>("CameraRig");
		follow.mainCamera = camera;
		follow.position = new Vector3(0, 20, 0);
		// As one of the player's listeners, the camera rig is told about the robot to follow.
		battle.player.listeners.Add(follow);
		MarksController marks = battle.player.gameObject.AddComponent<MarksController>();
		marks.player = battle.player;
		battle.hud.markBorder = Make<UIBorder>("Border", battle.hud);
		// A 200 by 100 border gives half extents of 100 and 50, and marks are placed on that
		// rectangle.
		battle.hud.markBorder.size = new Vector2(200, 100);
		TargetMark markPrefab = Make<TargetMark>("TargetMark");
		Engine.RegisterPrefab("Marks/TargetMark", markPrefab);
		UnitsMarks unitsMarks = Make<UnitsMarks>("UnitsMarks");
		unitsMarks.markPrefab = markPrefab;
		unitsMarks.marksController = marks;
		unitsMarks.unitSpawner = battle.enemySpawner;
		Unit jeep = BattleScene.EnemyPrefab("Jeep", 50, 0);
		Make<MeshRenderer>("Body", jeep);
		battle.enemySpawner.units = new Unit[] { jeep };
		BreakableTarget gate = Building("Gate");
		// The gate's renderer is off, so the gate counts as out of sight and its mark shows.
		Make<MeshRenderer>("Body", gate).enabled = false;
		ObjectiveMark objectiveMark = Make<ObjectiveMark>("GateMark", Objective("Gate", gate));
		objectiveMark.objectivePoint = objectiveMark.transform.parent.GetComponent<ObjectivePoint>();
		objectiveMark.transform.position = new Vector3(0, 0, 80);
		objectiveMark.markPrefab = Make<PointMark>("PointMark");
		Engine.RegisterPrefab("Marks/PointMark", objectiveMark.markPrefab);

		battle.Start();
		battle.robot.position = new Vector3(10, 0, 10);
		Engine.Run(1f);
		// Right above the robot, 20 * sin(30 deg) behind it, looking ahead along the turret.
		Assert.Equal(10, follow.position.x, 2);
		Assert.InRange(follow.position.z, 0.5f, 1.5f);
		PointMark gateMark = (PointMark)marks.marks.Find(m => m is PointMark);
		Assert.True(gateMark.show);
		// Traced: the gate at z 80 minus the robot at (10, 10) is (-10, 70). Scaling by 50/70 to
		// reach the top edge gives x = -50/7 and y = 50.
		Assert.Equal(-50f / 7, gateMark.localPosition.x, 3);
		Assert.Equal(50, gateMark.localPosition.y, 3);

		battle.enemySpawner.Spawn(0, new Vector3(110, 0, 30), 0, Quaternion.identity);
		Unit enemy = (Unit)battle.enemy.units[0];
		Engine.Step();
		TargetMark enemyMark = (TargetMark)marks.marks.Find(m => m is TargetMark);
		// The enemy's renderer is on, so no mark is shown until it is switched off.
		Assert.False(enemyMark.show);
		enemy.GetComponentInChildren<MeshRenderer>().enabled = false;
		Engine.Step();
		Assert.True(enemyMark.show);
		// Traced: the enemy at (110, 30) minus the robot is (100, 20). That sits exactly on the
		// 100 half width, so no scaling is needed.
		Assert.Equal(new Vector3(100, 20, 0), enemyMark.localPosition);
		Assert.Equal(battle.hud.markBorder.transform, enemyMark.parent);

		// Killing the enemy hides its mark and drops it from the controller's list.
		Kill(enemy);
		Assert.False(enemyMark.show);
		Assert.DoesNotContain(enemyMark, marks.marks);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void APointerMarkKeepsOneArrowOnTheRespawnedRobot () {
		BattleScene battle = BattleScene.Load("m04");
		OilTower tower = OilTower(battle, new Vector3(0, 0, 20));
		battle.Start();
		// The mark is switched on before the robot dies, so its arrow has to move to the respawned
		// robot.
		tower.pointerMark.enabled = true;
		Kill(battle.robot);
		battle.player.SpawnHero(battle.heroSpawner, Vector3.zero, Quaternion.identity);
		Engine.Step();

		// The respawn must not create a second arrow.
		Assert.Single(Object.FindObjectsOfType(typeof(PointerArrow)));
		Assert.Equal(battle.robot.transform, tower.pointerMark.arrow.parent);
	}

	[Fact]
	public void MessagesRiseAndFadeAndEffectsAndMessagesComeBackFromThePool () {
		Make<SceneResources>("SceneResources");
		GameMessage prefab = Make<GameMessage>("GameMessage");
		prefab.textView = Make<UIText>("Text", prefab);
		prefab.time = 1;
		prefab.force = new Vector3(0, 2, 0);
		Engine.RegisterPrefab("GameMessage", prefab.gameObject);
		Effect effectPrefab = Make<Effect>("Smoke");
		effectPrefab.autoRemoveTime = 0.5f;
		Engine.RegisterPrefab("Effects/Smoke", effectPrefab);

		// Message time 1 and upward force 2: at 0.5 s the text is half faded (alpha 0.5) and has
		// risen 2 * 0.5 = 1.
		GameMessenger.Message("cash +10", new Vector3(1, 0, 1));
		Effect smoke = effectPrefab.Instantiate(new Vector3(5, 0, 5), Quaternion.identity);
		GameMessage message = (GameMessage)Object.FindObjectOfType(typeof(GameMessage));
		Assert.Equal("cash +10", message.textView.text);
		Engine.Run(0.5f);
		Assert.Equal(0.5f, message.textView.alpha, 1);
		Assert.Equal(1, message.position.y, 1);
		// The smoke's 0.5 s auto-remove has passed, so it is hidden.
		Assert.False(smoke.show);

		// At 1.1 s the message is past its 1 s time and hidden. The next Message reuses that same
		// object with the new text.
		Engine.Run(0.6f);
		Assert.False(message.show);
		GameMessenger.Message("ammo +5", Vector3.zero);
		Assert.True(message.show);
		Assert.Equal("ammo +5", message.textView.text);
		// With no arguments, Instantiate hands back the hidden smoke instead of a new one.
		Assert.Same(smoke, effectPrefab.Instantiate());
		Assert.True(smoke.show);
	}

	[Fact]
	public void ParticleSpawnersEmitThroughTheLibraryAndTheGeometryEmitterRetiresItsParticles () {
		GameObject library = new GameObject("ParticleLibrary");
		// The library is tagged EmitterLib and holds a Spark emitter. The spawners' emitters refer
		// to it by the particleType "Spark".
		library.tag = "EmitterLib";
		library.AddComponent<ParticleLibrary>();
		GameObject spark = new GameObject("Spark");
		spark.transform.parent = library.transform;
		spark.AddComponent<ParticleEmitter>();
		spark.AddComponent<MyParticle>().particleName = "Spark";
		LoopParticleSpawner loop = Spawner<LoopParticleSpawner>("Loop");
		// 10 a second for 1 s is expected to place 10 particles.
		loop.countPerSecond = 10;
		loop.duration = 1;
		OneShotParticleSpawner oneShot = Spawner<OneShotParticleSpawner>("OneShot");
		oneShot.particleCount = 3;
		AdvanceParticleSpawner advance = Spawner<AdvanceParticleSpawner>("Track");
		ManualParticleSpawner manual = Spawner<ManualParticleSpawner>("Manual");
		manual.particleCount = 2;
		GeometryEmitter debris = Make<GeometryEmitter>("Debris");
		GELifetimeComponent lifetime = debris.gameObject.AddComponent<GELifetimeComponent>();
		// Pieces live 0.3 to 0.5 s, so they still show at 0.2 s and are all retired by 1.4 s.
		lifetime.lifeTime = new Interval(0.3f, 0.5f);
		GELifetimeParticle[] pieces = { Make<GELifetimeParticle>("Piece", debris), Make<GELifetimeParticle>("Piece", debris) };
		debris.components = new GEComponent[] { lifetime };

		Engine.Step();
		// Moving the tracked spawner after its first step is what makes it emit its single
		// particle.
		advance.transform.position = new Vector3(3, 0, 0);
		manual.SpawnParticles();
		debris.Emit();
		Engine.Run(0.2f);
		Assert.True(debris.emit && pieces[0].show && pieces[1].show);
		Engine.Run(1.2f);

		Assert.Equal(10, Emitted(loop));
		// Loop and one-shot spawners switch their object off when they finish.
		Assert.False(loop.gameObject.active);
		Assert.Equal(3, Emitted(oneShot));
		Assert.False(oneShot.gameObject.active);
		Assert.Equal(1, Emitted(advance));
		Assert.Equal(2, Emitted(manual));
		Assert.False(debris.emit || pieces[0].show || pieces[1].show);
		Assert.Equal("", Errors);
	}

	[Fact]
	public void PlatformSwitchersApplyTheirSettingOnAFourToThreeScreenOnly () {
		// 1024 by 768 is 4:3, the ratio the switchers act on.
		Screen.SetResolution(1024, 768, true);
		Camera camera = Make<Camera>("Camera");
		camera.orthographicSize = 5;
		Transform rig = Make<Transform>("Rig");
		rig.position = new Vector3(1, 10, 2);
		Material material = new Material();
		Texture2D android = new Texture2D(4, 4);
		GameObject switchers = new GameObject("Switchers");
		// The object stays inactive while fields are set, so the components wake with them in
		// place.
		switchers.active = false;
		OrthographicSizePlatformSwitcher size = switchers.AddComponent<OrthographicSizePlatformSwitcher>();
		size.element = camera;
		size.orthographicSize = 7;
		HeightPlatformSwitcher height = switchers.AddComponent<HeightPlatformSwitcher>();
		height.element = rig;
		GCMaterialChanger changer = switchers.AddComponent<GCMaterialChanger>();
		changer.material = material;
		changer.androidTexture = android;
		switchers.AddComponent<TargetFrameRate>();
		UIView view = switchers.AddComponent<UIView>();
		switchers.AddComponent<UIViewScreenAspect>();
		switchers.active = true;
		Engine.Step();

		Assert.Equal(7, camera.orthographicSize);
		// The rig's height goes from 10 to 16.
		Assert.Equal(new Vector3(1, 16, 2), rig.position);
		Assert.Same(android, material.mainTexture);
		Assert.Equal(40, Application.targetFrameRate);
		Assert.Equal(new Vector2(1024, 768), view.GetComponent<MeshEditor>().size);

		// 960 by 640 is 3:2, so a new switcher leaves the size at 5.
		Screen.SetResolution(960, 640, true);
		camera.orthographicSize = 5;
		Make<OrthographicSizePlatformSwitcher>("Phone").element = camera;
		Assert.Equal(5, camera.orthographicSize);
	}

	/// <summary>
	/// A spawner with one emitter of "Spark" particles, set up before it wakes as a scene holds it.
	/// </summary>
	static T Spawner<T> (string name) where T : ParticleSpawner {
		GameObject go = new GameObject(name);
		// The object is built inactive and switched on only once the emitter and fields are set,
		// as a loaded scene would have them.
		go.active = false;
		T spawner = go.AddComponent<T>();
		MyEmitter emitter = go.AddComponent<MyEmitter>();
		emitter.particleType = "Spark";
		emitter.size = new Interval(1);
		emitter.energy = new Interval(1);
		emitter.rotation = new Interval(0);
		// Each GetPoint call on the counting area is one particle placed, and Emitted reads that
		// count.
		emitter.emitArea = emitter.gameObject.AddComponent<CountingEmitPoint>();
		emitter.emitArea.positionTransform = spawner.transform;
		spawner.emitters = new System.Collections.Generic.List<MyEmitter> { emitter };
		if (spawner is AdvanceParticleSpawner)
			((AdvanceParticleSpawner)(ParticleSpawner)spawner).movePoint = go.transform;
		go.active = true;
		return spawner;
	}

	static int Emitted (ParticleSpawner spawner) {
		// This relies on Spawner having set a CountingEmitPoint as the first emitter's area.
		return ((CountingEmitPoint)spawner.emitters[0].emitArea).points;
	}
}
