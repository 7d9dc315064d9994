/*
 * Holds game-wide constants for store, social and service links and keys, plus static helpers for
 * mission state, pausing, connectivity and scene loading.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
	public const string PUBLISHER_NAME = "ExampleGames";

	public const string APP_BUNDLE_ID = "com.example.steelmayhem";

	public static readonly string MORE_APPS_LINK = "market://search?q=pub:ExampleGames";

	public const string APP_RATE_ME_URL = "market://details?id=com.example.steelmayhem";

	public const string APP_SUPPORT_MAIL = "mailto:support@steelmayhem.example?subject=Steel%20Mayhem:%20feedback";

	public const string FB_PAGE_URL = "http://www.facebook.com/example";

	public const string FB_PAGE_APP_URL = "fb://profile/000000000000000";

	public const string FB_FEED_LINK_URL = "https://play.google.com/store/apps/details?id=com.example.steelmayhem";

	public const string FB_FEED_LINK_NAME = "Steel Mayhem: Battle Commander";

	public const string FB_FEED_LINK_DESCR = "Control the ultimate fighting machine!";

	public const string IAP_VALIDATION_URL = "http://iap.steelmayhem.example";

	public const string TELBEDOR_FB_URL = "http://fb-service.example/api/v1/fb-connected/";

	public const string FLURY_API_KEY = "YOUR_FLURRY_API_KEY";

	public const string TAPJOY_APP_ID = "YOUR_TAPJOY_APP_ID";

	public const string TAPJOY_APP_SECRET = "YOUR_TAPJOY_APP_SECRET";

	/// <summary>
	/// Static fields keep the chosen mission and stage across scene loads.
	/// </summary>
	public static MissionInfo currentMission;

	public static int currentStageIndex;

	public static Color RedColor
	{
		get
		{
			return new Color(1f, 0.5f, 0f);
		}
	}

	public static Color GreenColor
	{
		get
		{
			return new Color(0f, 0.8f, 0f);
		}
	}

	/// <summary>
	/// Pause is expressed through the time scale: true sets it to 0, false restores 1, and any
	/// nonzero scale reads as unpaused.
	/// </summary>
	public static bool pause
	{
		get
		{
			return Time.timeScale == 0f;
		}
		set
		{
			Time.timeScale = (float)((!value) ? 1 : 0);
		}
	}

	public static bool arcadeMode
	{
		get
		{
			return true;
		}
	}

	public static bool isNetworkConnected
	{
		get
		{
			return Application.internetReachability != NetworkReachability.NotReachable;
		}
	}

	/// <summary>
	/// Reloads the current mission if one exists; otherwise it only logs.
	/// </summary>
	public static void RestartLevel()
	{
		MissionInfo mission = MissionInfo.current;
		if (mission != null)
		{
			mission.Load();
		}
		else
		{
			Debug.Log("Current mission not found");
		}
	}

	/// <summary>
	/// Scenes are loaded by the enum member's name, so Scene members must match the scene names in
	/// the build.
	/// </summary>
	public static void LoadLevelAsync(Scene scene)
	{
		Application.LoadLevelAsync(scene.ToString());
	}

	/// <summary>
	/// The loaded level's index is cast straight to Scene, so the enum values must equal the build
	/// indexes.
	/// </summary>
	public static Scene currentScene
	{
		get
		{
			return (Scene)Application.loadedLevel;
		}
	}

	public static int scenariosCount
	{
		get
		{
			return 3;
		}
	}
}
