/*
 * Starts a level by persisting the scene and mission names in PlayerPrefs and loading the scene
 * asynchronously; it also checks scenes against a cached list on a Resources prefab.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelLoader : MonoBehaviour {
	private const string LOAD_SCENE = "LevelLoader";
	private const string SCENE_NAME = "SceneName";

	public List<string> cachedLevels;
	public static AssetBundle assetBundle;

	/// <summary>
	/// Stored in PlayerPrefs rather than a field, so the value survives the scene change and app
	/// restarts; it reads as an empty string when never set.
	/// </summary>
	public static string sceneName {
		set {
			PlayerPrefs.SetString(SCENE_NAME, value);
		}
		get {
			return PlayerPrefs.GetString(SCENE_NAME, string.Empty);
		}
	}

	public static LevelLoader Find() {
		return ((GameObject)Resources.Load(LOAD_SCENE)).GetComponent<LevelLoader>();
	}
	
	public static void Load(string sceneName, string missionName) {
		// Both names are saved before the load starts so code in the new scene can read them once
		// it runs.
		LevelLoader.sceneName = sceneName;
		MissionLoader.missionName = missionName;
		Application.LoadLevelAsync(sceneName);
	}
	
	public static bool CheckScene(string sceneName) {
		LevelLoader loader = LevelLoader.Find();
    	// True only when the prefab's cachedLevels list contains the exact scene name.
    	return loader.cachedLevels.Contains(sceneName);
	}
	
	public static AssetBundleLoader DownloadLevelPack(string url, int version) {
        return AssetBundleLoader.LoadAssetBundle(url, version);
	}
}
