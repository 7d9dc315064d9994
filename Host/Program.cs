// The start: Unity's part and no more. Builds the boot scene as Unity would load it, runs the
// engine stand-in's frame loop for a span of game time and answers the game's scene loads.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Usage: Host [seconds of game time, default 6]
	/// </summary>
	public static void Main (string[] args) {
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 6f;

		// Progress survives a restart, as on the device.
		Engine.prefsFile = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		Engine.levelNames = Enum.GetNames(typeof(Scene));
		Engine.sceneLoader = Scenes.Load;

		Application.LoadLevel((int)Scene._Boot);
		Engine.Run(seconds);
		PlayerPrefs.Save();
	}
}
