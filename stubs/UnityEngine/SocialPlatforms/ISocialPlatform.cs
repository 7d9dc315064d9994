// Stand-in for Unity's engine (UnityEngine): the interface a social platform (Game Center, Play Games) implements.
using System;

namespace UnityEngine.SocialPlatforms {

	/// <summary>
	/// What Social hands on to its Active platform. Only the members the game reaches are declared.
	/// </summary>
	public interface ISocialPlatform {

		ILocalUser localUser { get; }

		/// <summary>
		/// progress is a percentage, 0 to 100; callback gets whether the report went through.
		/// </summary>
		void ReportProgress(string achievementID, double progress, Action<bool> callback);

		void ReportScore(long score, string board, Action<bool> callback);

		void ShowAchievementsUI();

		void ShowLeaderboardUI();
	}
}
