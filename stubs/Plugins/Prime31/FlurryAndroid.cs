// Stand-in for the Prime31 Flurry plug-in (FlurryAndroid): no analytics service; events are logged and kept in memory.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Records the analytics events the game sends instead of uploading them. Each event is written to
/// the log and added to events, where a test or run can read it.
/// </summary>
public class FlurryAndroid {

	/// <summary>
	/// One logged event: its name and the parameters it was sent with.
	/// </summary>
	public class LoggedEvent {
		public string name;
		public Dictionary<string, string> parameters;
		public bool isTimed;
	}

	/// <summary>
	/// Every event logged since the process started, oldest first. Never cleared by the stand-in.
	/// </summary>
	public static List<LoggedEvent> events = new List<LoggedEvent>();

	/// <summary>
	/// True between onStartSession and onEndSession.
	/// </summary>
	public static bool sessionStarted;

	public static void onStartSession(string apiKey, bool initializeAds, bool enableTestAds) {
		sessionStarted = true;
		Debug.Log("Flurry: session started");
	}

	/// <summary>
	/// Logs e.g. "Flurry: MissionStarted {Mission=m1, Level=1, PlayerType=0}".
	/// </summary>
	public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed) {
		LoggedEvent loggedEvent = new LoggedEvent();
		loggedEvent.name = eventName;
		loggedEvent.parameters = parameters;
		loggedEvent.isTimed = isTimed;
		events.Add(loggedEvent);

		List<string> pairs = new List<string>();
		if (parameters != null) {
			foreach (KeyValuePair<string, string> pair in parameters) {
				pairs.Add(pair.Key + "=" + pair.Value);
			}
		}
		Debug.Log(string.Format("Flurry: {0} {{{1}}}", eventName, string.Join(", ", pairs.ToArray())));
	}

	public static void onEndSession() {
		sessionStarted = false;
		Debug.Log("Flurry: session ended");
	}
}
