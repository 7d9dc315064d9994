// The scenes Host can build: the objects a scene file would hold (scenes are engine files, not in
// the repository). Tests build the same way.
using System;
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
	/// What the start does before the first frame: build order from Scene, Load as the scene loader,
	/// the Resources prefabs that Main's jobs load (PlayerInfo, ShopData) and the load of _Boot.
	/// </summary>
	public static void Start () {
		Engine.levelNames = Enum.GetNames(typeof(Scene));
		Engine.sceneLoader = Load;
		Prefabs.PlayerInfo();
		Prefabs.ShopData();
		Application.LoadLevel((int)Scene._Boot);
	}

	/// <summary>
	/// _Boot: Boot and AppVersion; the Notificator, the LocalizationManager, SoundManager and
	/// AchievementsController that outlive it.
	/// </summary>
	public static void Boot () {
		GameObject boot = new GameObject("_Boot");
		boot.AddComponent<Boot>();
		boot.AddComponent<AppVersion>();
		new GameObject("Notificator").AddComponent<Notificator>();
		Localization();
		Sound();
		Achievements();
	}

	public static SoundManager Sound () {
		return new GameObject("SoundManager") { tag = "SoundManager" }.AddComponent<SoundManager>();
	}

	/// <summary>
	/// The tagged AchievementsController, without achievements, reporting to the Play Games adapter,
	/// which signs in at its Start.
	/// </summary>
	public static void Achievements () {
		GameObject go = new GameObject("AchievementsController") { tag = "AchievementsController" };
		AchievementsController controller = go.AddComponent<AchievementsController>();
		controller.achievements = new Achievement[0];
		controller.leaderboards = new Leaderboard[0];
		controller.listener = go.AddComponent<GameCenterAdapter>();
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
	/// Main: the UI camera and UIManager; the UIScreen with the Main screen element and its five
	/// buttons, and the "Settings", "SettingsReset", "QuitDialog", "Waiting" and "Loading" states;
	/// the ScreenBackButton, which asks to quit from "Main"; the CampaignUpdater with its
	/// VersionControl, which checks versionUrl and falls back to the shipped Config/Version.
	/// </summary>
	public static Main MainMenu () {
		UIManager manager = UI();
		Main main = ScreenElement<Main>("Main", manager);
		main.playButton = Button("Play", main, -100);
		main.settingsButton = Button("Settings", main, -50);
		main.gcButton = Button("PlayGames", main, 0);
		main.feedbackButton = Button("Feedback", main, 50);
		main.moreGamesButton = Button("MoreGames", main, 100);
		SettingsReset reset = ScreenElement<SettingsReset>("SettingsReset", manager);
		reset.okButton = Button("Ok", reset, 0);
		reset.cancelButton = Button("Cancel", reset, 50);
		QuitDialog quit = ScreenElement<QuitDialog>("QuitDialog", manager);
		quit.yesBtn = Button("Yes", quit, -50);
		quit.noBtn = Button("No", quit, 50);
		WaitingScreen waiting = ScreenElement<WaitingScreen>("Waiting", manager);
		waiting.infoText = new GameObject("Info").AddComponent<UIText>();
		waiting.infoText.transform.parent = waiting.view.transform;

		UIScreen screen = new GameObject("UIScreen").AddComponent<UIScreen>();
		screen.states = new UIScreen.State[] {
			new UIScreen.State("Main", main),
			new UIScreen.State("Settings", Settings(manager)),
			new UIScreen.State("SettingsReset", reset),
			new UIScreen.State("QuitDialog", quit),
			new UIScreen.State("Waiting", waiting),
			new UIScreen.State("Loading", ScreenElement<UIScreenElement>("Loading", manager))
		};
		new GameObject("BackButton").AddComponent<ScreenBackButton>().exitState = "Main";

		// Started after the waiting screen, which it shows and fills in.
		CampaignUpdater updater = new GameObject("CampaignUpdater").AddComponent<CampaignUpdater>();
		updater.screen = screen;
		updater.versionControl = updater.gameObject.AddComponent<VersionControl>();
		updater.versionControl.url = versionUrl;
		updater.versionControl.textFile = (TextAsset)Resources.Load("Config/Version");
		return main;
	}

	/// <summary>
	/// The address of the version file Main checks: a setting on this machine (Host's second argument).
	/// </summary>
	public static string versionUrl = "http://localhost/SteelMayhem/Version.json";

	/// <summary>
	/// "Settings": back and reset buttons, the sound and music check boxes and the English/Russian
	/// language toggle.
	/// </summary>
	static MainSettings Settings (UIManager manager) {
		MainSettings settings = ScreenElement<MainSettings>("Settings", manager);
		settings.backButton = Button("Back", settings, -150);
		settings.resetButton = Button("Reset", settings, -100);
		UISoundSettings sound = settings.soundSettings = settings.gameObject.AddComponent<UISoundSettings>();
		sound.soundsCheckBox = Control<UICheckBox>("SoundsBox", settings.view, -50);
		sound.musicCheckBox = Control<UICheckBox>("MusicBox", settings.view, 0);
		UILayer languages = settings.localizationLayer = Control<UILayer>("Languages", settings.view, 100);
		languages.size = new Vector2(200, 100);
		settings.languageToggleSet = languages.gameObject.AddComponent<UIToggleSet>();
		settings.languageToggleSet.tabs = new List<UIToggle> {
			Control<UIToggle>("English", languages, -25), Control<UIToggle>("Russian", languages, 25) };
		return settings;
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
		return Control<UIButton>(name, element.view, y);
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
