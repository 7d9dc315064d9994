/*
 * Brings up a mission in order: fetch the component manager prefab, clone it and wait for its
 * Start, then do the same for the object spawner, and only then ask the campaign to load the saved
 * mission. Each step is started from the previous step's event, so the spawner never appears
 * before the manager has started.
 */
using UnityEngine;

public class MissionLoader : MonoBehaviour {
	private const string MISSION_NAME = "MissionName";
	
	/// <summary>
	/// Written by LevelLoader.Load before the scene loads and read here after both elements are in
	/// place.
	/// </summary>
	public static string missionName {
		set {
			PlayerPrefs.SetString(MISSION_NAME, value);
		}
		get {
			return PlayerPrefs.GetString(MISSION_NAME, string.Empty);
		}
	}
	
	private ElementLoader elementLoader;
	
	private void Start() {
		elementLoader = ElementLoader.Find();
		// Without the ElementLoader prefab no element is created and the mission is never loaded.
		if (elementLoader != null) {
			elementLoader.onComponentManagerLoaded += OnComponentManagerLoaded;
			elementLoader.LoadComponentManager();
		}
	}
	
	private void OnComponentManagerLoaded(ElementLoader elementLoader, LoadingElement loadingElement) {
		// Unsubscribes first so a later raise of the same event does not create a second clone.
		elementLoader.onComponentManagerLoaded -= OnComponentManagerLoaded;
		LoadingElement componentManager = loadingElement.Instantiate(Vector3.zero, Quaternion.identity);
		componentManager.onLoadedIntoScene += OnComponentManagerLoadedIntoScene;
	}
	
	private void OnComponentManagerLoadedIntoScene(LoadingElement componentManager) {
		// The spawner is requested only once the manager clone has run Start.
		elementLoader.onObjectSpawnerLoaded += OnObjectSpawnerLoaded;
		elementLoader.LoadObjectSpawner();
	}
	
	private void OnObjectSpawnerLoaded(ElementLoader elementLoader, LoadingElement loadingElement) {
		elementLoader.onObjectSpawnerLoaded -= OnObjectSpawnerLoaded;
		LoadingElement objectSpawner = loadingElement.Instantiate(Vector3.zero, Quaternion.identity);
		objectSpawner.onLoadedIntoScene += OnObjectSpawnerLoadedIntoScene;
	}
	
	private void OnObjectSpawnerLoadedIntoScene(LoadingElement objectSpawner) {
		// Runs after both clones have started, so the mission loads with both elements in the
		// scene.
		Campaign campaign = Campaign.Find();
		campaign.LoadMission(missionName);
	}
}
