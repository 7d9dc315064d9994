using UnityEngine;

/// <summary>
/// Pops game messages from two GameMessage prefabs under Resources: "ScreenMessage", a banner
/// shown where the prefab was placed, and "GameMessage", a text floating up from a world point.
/// Both are pooled and fade out on their own.
/// </summary>
public static class GameMessenger {

	const string SCREEN_MESSAGE = "ScreenMessage";
	const string WORLD_MESSAGE = "GameMessage";

	static GameMessage screenMessage;
	static GameMessage worldMessage;

	/// <summary>
	/// Shows the text as an on-screen banner.
	/// </summary>
	public static void Message(string text) {
		GameMessage prefab = Load(ref screenMessage, SCREEN_MESSAGE);
		prefab.Instantiate(prefab.position).text = text;
	}

	/// <summary>
	/// Shows the text floating at a world position, e.g. over a picked-up bonus.
	/// </summary>
	public static void Message(string text, Vector3 position) {
		Load(ref worldMessage, WORLD_MESSAGE).Instantiate(position).text = text;
	}

	/// <summary>
	/// The prefab is loaded once and kept.
	/// </summary>
	static GameMessage Load(ref GameMessage prefab, string name) {
		if (prefab == null) {
			GameObject go = Resources.Load(name) as GameObject;
			prefab = go.GetComponent<GameMessage>();
		}
		return prefab;
	}
}
