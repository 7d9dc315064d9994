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
}
