// Stand-in for Unity's engine (UnityEngine): the Social API front, handing every call to Social.Active.
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

namespace UnityEngine {

	/// <summary>
	/// Achievements and leaderboards through whichever platform is Active. Until one is set (or after
	/// it is set to null) a local one stands in, as Unity's built-in local platform does.
	/// </summary>
	public static class Social {

		private static ISocialPlatform active;

		public static ISocialPlatform Active {
			get {
				if (active == null)
					active = new GameCenterPlatform();
				return active;
			}
			set { active = value; }
		}

		public static ILocalUser localUser {
			get { return Active.localUser; }
		}

		/// <summary>
		/// progress is a percentage, 0 to 100.
		/// </summary>
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}

		public static void ShowAchievementsUI() {
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI() {
			Active.ShowLeaderboardUI();
		}
	}
}
