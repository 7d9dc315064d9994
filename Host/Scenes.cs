// The scenes Host can build: the objects a scene file would hold (scenes are engine files, not in
// the repository). Tests build the same way.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// The scene loader handed to the engine: builds _Boot and Main, and logs any other scene.
	/// </summary>
	public static void Load (string name) {
		Debug.Log(string.Format("Load scene {0} at {1:F2} s", name, Time.time));
		if (name == Scene._Boot.ToString()) {
			Boot();
		} else if (name == Scene.Main.ToString()) {
			MainMenu();
		} else {
			Debug.Log("Scene not built: " + name);
		}
	}

	/// <summary>
	/// _Boot: Boot, AppVersion, and the LocalizationManager that the next scenes find by name.
	/// </summary>
	public static void Boot () {
		GameObject boot = new GameObject("_Boot");
		boot.AddComponent<Boot>();
		boot.AddComponent<AppVersion>();
		Localization();
	}

	/// <summary>
	/// The "LocalizationManager" object with the shipped English and Russian texts.
	/// </summary>
	public static LocalizationManager Localization () {
		GameObject managerObject = new GameObject("LocalizationManager");
		LocalizationManager manager = managerObject.AddComponent<LocalizationManager>();
		manager.dataConfigs = new LocalizationDataConfig[] {
			managerObject.AddComponent<DataConfigCommon>(),
			managerObject.AddComponent<DataConfigItems>(),
			managerObject.AddComponent<DataConfigMissions>(),
			managerObject.AddComponent<DataConfigDiscounts>()
		};
		manager.fonts = new LocalizationManager.LocalizationFont[0];
		manager.localizations = new Localization[] { Texts("English"), Texts("Russian") };
		manager.mappings = new List<LocalizationManager.Mapping> {
			new LocalizationManager.Mapping(SystemLanguage.English, global::Localization.Language.English),
			new LocalizationManager.Mapping(SystemLanguage.Russian, global::Localization.Language.Russian)
		};
		return manager;
	}

	static Localization Texts (string language) {
		Localization localization = new Localization();
		localization.fonts = new Localization.Font[0];
		string[] files = { "Common", "Items", "Missions", "Discounts" };
		localization.data = new Localization.Data[files.Length];
		for (int i = 0; i < files.Length; i++) {
			localization.data[i] = new Localization.Data();
			localization.data[i].type = (Localization.Data.Type)i;
			localization.data[i].file = (TextAsset)Resources.Load("Texts/" + language + "/" + files[i]);
		}
		return localization;
	}

	/// <summary>
	/// Main: the UI camera and UIManager, the UIScreen with the Main screen element and its five
	/// buttons, and the "Main", "Settings" and "Loading" states.
	/// </summary>
	public static Main MainMenu () {
		UIManager manager = UI();
		Main main = ScreenElement<Main>("Main", manager);
		main.playButton = Button("Play", main, -100);
		main.settingsButton = Button("Settings", main, -50);
		main.gcButton = Button("PlayGames", main, 0);
		main.feedbackButton = Button("Feedback", main, 50);
		main.moreGamesButton = Button("MoreGames", main, 100);

		UIScreen screen = new GameObject("UIScreen").AddComponent<UIScreen>();
		screen.states = new UIScreen.State[] {
			new UIScreen.State("Main", main),
			new UIScreen.State("Settings", ScreenElement<UIScreenElement>("Settings", manager)),
			new UIScreen.State("Loading", ScreenElement<UIScreenElement>("Loading", manager))
		};
		screen.Show("Main");
		return main;
	}

	/// <summary>
	/// The UI camera (orthographic, one unit a pixel) and the UIManager at the top of the UI.
	/// </summary>
	public static UIManager UI () {
		Camera camera = new GameObject("UICamera").AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = Screen.height / 2f;
		camera.transform.position = new Vector3(0, 0, -10);

		GameObject managerObject = new GameObject("UIManager");
		managerObject.tag = "UIManager";
		UIManager manager = managerObject.AddComponent<UIManager>();
		manager.uiCamera = camera;
		manager.size = new Vector2(Screen.width, Screen.height);
		return manager;
	}

	/// <summary>
	/// A screen element whose view is a full-screen layer under the UIManager.
	/// </summary>
	public static T ScreenElement<T> (string name, UIManager manager) where T : UIScreenElement {
		GameObject elementObject = new GameObject(name);
		elementObject.transform.parent = manager.transform;
		UILayer view = elementObject.AddComponent<UILayer>();
		view.size = new Vector2(Screen.width, Screen.height);
		T element = elementObject.AddComponent<T>();
		element.view = view;
		return element;
	}

	/// <summary>
	/// A 40x40 button on the element's view, y pixels from the screen centre.
	/// </summary>
	public static UIButton Button (string name, UIScreenElement element, float y) {
		GameObject buttonObject = new GameObject(name);
		buttonObject.transform.parent = element.view.transform;
		buttonObject.transform.localPosition = new Vector3(0, y, 0);
		UIButton button = buttonObject.AddComponent<UIButton>();
		button.size = new Vector2(40, 40);
		return button;
	}
}
