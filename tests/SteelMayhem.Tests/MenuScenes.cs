using System;
using UnityEngine;

/// <summary>
/// Scene pieces the menu tests share, built as the boot and menu scene files hold them.
/// </summary>
static class MenuScenes {

	/// <summary>
	/// Build order from the Scene enum; loader creates each loaded level.
	/// </summary>
	public static void Levels (Action<string> loader) {
		Engine.levelNames = Enum.GetNames(typeof(Scene));
		Engine.sceneLoader = loader;
	}

	public static SoundManager Sound () {
		return new GameObject("SoundManager") { tag = "SoundManager" }.AddComponent<SoundManager>();
	}

	/// <summary>
	/// The tagged AchievementsController, without achievements, reporting to the Play Games adapter;
	/// the adapter is not started, so no sign-in outlives the test (the platform is static).
	/// </summary>
	public static void Achievements () {
		GameObject go = new GameObject("AchievementsController") { tag = "AchievementsController" };
		AchievementsController controller = go.AddComponent<AchievementsController>();
		controller.achievements = new Achievement[0];
		controller.leaderboards = new Leaderboard[0];
		controller.listener = go.AddComponent<GameCenterAdapter>();
		controller.listener.enabled = false;
	}

	/// <summary>
	/// A UIScreen with one state per element, named as the element; the first is shown.
	/// </summary>
	public static UIScreen Screen (params UIScreenElement[] elements) {
		UIScreen screen = new GameObject("UIScreen").AddComponent<UIScreen>();
		screen.states = Array.ConvertAll(elements, e => new UIScreen.State(e.name, e));
		screen.Show(elements[0].name);
		return screen;
	}

	public static UIScreenElement Plain (string name, UIManager manager) {
		return Scenes.ScreenElement<UIScreenElement>(name, manager);
	}

	/// <summary>
	/// A 40x40 control y pixels above its parent's centre.
	/// </summary>
	public static T Control<T> (string name, Component parent, float y) where T : UILayer {
		T control = new GameObject(name).AddComponent<T>();
		control.transform.parent = parent.transform;
		control.transform.localPosition = new Vector3(0, y, 0);
		control.size = new Vector2(40, 40);
		return control;
	}
}
