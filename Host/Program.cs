// The start: Unity's part and no more. Builds the boot scene as Unity would load it, runs the
// engine stand-in's frame loop for a span of game time and answers the game's scene loads.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Usage: Host [seconds of game time, default 8] [version address, default Scenes.versionUrl]
	/// </summary>
	public static void Main (string[] args) {
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 8f;
		if (args.Length > 1)
			Scenes.versionUrl = args[1];

		// Progress survives a restart, as on the device.
		Engine.prefsFile = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		Scenes.Start();

		// Frames keep pace with the clock, so downloads (on their own threads) end in game time as
		// on a device.
		Stopwatch clock = Stopwatch.StartNew();
		while (!Engine.quitRequested && Time.realtimeSinceStartup < seconds - Engine.frameStep * 0.001f) {
			Engine.Step();
			TimeSpan ahead = TimeSpan.FromSeconds(Time.realtimeSinceStartup) - clock.Elapsed;
			if (ahead > TimeSpan.Zero)
				Thread.Sleep(ahead);
		}
		PlayerPrefs.Save();
	}
}
