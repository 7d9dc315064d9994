// Stand-in for Unity's engine (UnityEngine): Apple's Game Center platform, as a plain local platform.
using System;

namespace UnityEngine.SocialPlatforms.GameCenter {

	/// <summary>
	/// No service behind it: the local user signs in at once, and reports, resets and UIs succeed
	/// without doing anything, like Unity's local platform off iOS.
	/// </summary>
	public class GameCenterPlatform : ISocialPlatform {

		private LocalUser user = new LocalUser();

		public ILocalUser localUser {
			get { return user; }
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if (callback != null)
				callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			if (callback != null)
				callback(true);
		}

		public void ShowAchievementsUI() {
		}

		public void ShowLeaderboardUI() {
		}

		/// <summary>
		/// Whether iOS would show its own banner when an achievement completes.
		/// </summary>
		public static void ShowDefaultAchievementCompletionBanner(bool value) {
		}

		public static void ResetAllAchievements(Action<bool> callback) {
			if (callback != null)
				callback(true);
		}

		/// <summary>
		/// The player on this device; signing in always works.
		/// </summary>
		private class LocalUser : ILocalUser {

			private bool signedIn;

			public bool authenticated {
				get { return signedIn; }
			}

			public void Authenticate(Action<bool> callback) {
				signedIn = true;
				if (callback != null)
					callback(true);
			}
		}
	}
}
