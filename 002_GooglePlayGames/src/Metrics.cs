/*
 * Static wrappers that send analytics through the FlurryAndroid plugin. Init starts the session,
 * and CloseMetrics ends it. Each event method packs its values into a string dictionary and logs
 * it under a fixed event name, so numbers arrive as their ToString text.
 */
using UnityEngine;
using System.Collections.Generic;

public class Metrics {
	
	public Metrics () {
		
	}
	
	public static void Init () {
	  	// Pair with CloseMetrics, which ends the session this opens.
	  	FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, true);
  	}

	public static void MoneyChange(string metric, Operation operation, int count, int level, int playerType) {
		Dictionary<string, string> articleParams = new Dictionary<string, string>();
		// The operation is sent as its enum member name.
		articleParams.Add("Operation",operation.ToString());
		// Only the magnitude is sent; the sign is carried by the metric name the caller picks. For
		// example, PlayerInfoLog sends -50 gold as "MoneyGold-" with Count 50.
		articleParams.Add("Count", Mathf.Abs(count).ToString());
		articleParams.Add("Level", level.ToString());
		articleParams.Add("PlayerType", playerType.ToString());

		FlurryAndroid.logEvent(metric, articleParams, false);
	}
	
	
	public static void TutorialStageStarted(int stageIndex) {
		string metric = "TutorialStageStarted";
		Dictionary<string, string> articleParams = new Dictionary<string, string>();
		// The stage index is the only parameter; the event name tells start from end.
		articleParams.Add("StageIndex",stageIndex.ToString());

		
		FlurryAndroid.logEvent(metric, articleParams, false);
	}
	
	public static void TutorialStageEnded(int stageIndex) {
		string metric = "TutorialStageEnded";
		Dictionary<string, string> articleParams = new Dictionary<string, string>();
		articleParams.Add("StageIndex",stageIndex.ToString());

		
		FlurryAndroid.logEvent(metric, articleParams, false);
	}
	
	public static void MissionStarted(string mission, int level, int playerType) {
		string metric = "MissionStarted";
		Dictionary<string, string> articleParams = new Dictionary<string, string>();
		articleParams.Add("Mission",mission);
		articleParams.Add("Level", level.ToString());
		articleParams.Add("PlayerType", playerType.ToString());

		FlurryAndroid.logEvent(metric, articleParams, false);
	}
	
	public static void MissionComplete(string mission, int level, float time, int playerType) {
		string metric = "MissionComplete";
		Dictionary<string, string> articleParams = new Dictionary<string, string>();
		articleParams.Add("Mission",mission);
		articleParams.Add("Level", level.ToString());
		// float.ToString uses the current culture, so the decimal separator follows device
		// settings.
		articleParams.Add("Time",time.ToString());
		articleParams.Add("PlayerType", playerType.ToString());
		
		FlurryAndroid.logEvent(metric, articleParams, false);
	} 
	
	public static void PlayerKilled(string mission, int level, float time, Vector3 position, int playerType) {
		string metric = "PlayerKilled";
		Dictionary<string, string> articleParams = new Dictionary<string, string>();
		articleParams.Add("Mission",mission);
		articleParams.Add("Level", level.ToString());
		articleParams.Add("Time",time.ToString());
		// The location is sent as the Vector3's ToString text rather than as separate coordinates.
		articleParams.Add("Location", position.ToString());
		articleParams.Add("PlayerType", playerType.ToString());

		FlurryAndroid.logEvent(metric, articleParams, false);
	}
	
	public static void FirstBuy(int item, int level, int playerType) {
		string metric = "FirstBuy";
		Dictionary<string, string> articleParams = new Dictionary<string, string>();
		// The numeric item id is sent, not the item's name.
		articleParams.Add("Item",item.ToString());
		articleParams.Add("Level", level.ToString());
		articleParams.Add("PlayerType", playerType.ToString());

		FlurryAndroid.logEvent(metric, articleParams, false);
	}
	
	public static void TapJoy(int level, int playerType) {
		string metric = "TapJoy";
		Dictionary<string, string> articleParams = new Dictionary<string, string>();
		articleParams.Add("Level", level.ToString());
		articleParams.Add("PlayerType", playerType.ToString());

		FlurryAndroid.logEvent(metric, articleParams, false);
	}
	
	public static void Facebook(int level, int playerType) {
		string metric = "Facebook";
		Dictionary<string, string> articleParams = new Dictionary<string, string>();
		articleParams.Add("Level", level.ToString());
		articleParams.Add("PlayerType", playerType.ToString());

		FlurryAndroid.logEvent(metric, articleParams, false);
	}
	
	public static void CloseMetrics() {
		FlurryAndroid.onEndSession();
	}
}
