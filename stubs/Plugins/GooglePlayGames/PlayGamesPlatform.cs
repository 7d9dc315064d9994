// Stand-in for the Google Play Games plug-in (GooglePlayGames.PlayGamesPlatform): no Play Games service; progress and scores are kept in memory.
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames {

	/// <summary>
	/// The Social API's platform on Android. Sign-in goes to the client made by PlayGamesClientFactory;
	/// achievement progress and leaderboard scores reported while signed in are logged and kept in
	/// achievementProgress and leaderboardScores.
	/// </summary>
	public class PlayGamesPlatform : ISocialPlatform {

		private static PlayGamesPlatform instance;

		/// <summary>
		/// The last progress reported per achievement id, in percent (0..100).
		/// </summary>
		public Dictionary<string, double> achievementProgress = new Dictionary<string, double>();

		/// <summary>
		/// The last score reported per leaderboard id.
		/// </summary>
		public Dictionary<string, long> leaderboardScores = new Dictionary<string, long>();

		private IPlayGamesClient client;
		private PlayGamesLocalUser user;

		private PlayGamesPlatform() {
			client = PlayGamesClientFactory.GetPlatformPlayGamesClient();
			user = new PlayGamesLocalUser(this);
		}

		/// <summary>
		/// The one platform, made on first use.
		/// </summary>
		public static PlayGamesPlatform Instance {
			get {
				if (instance == null) {
					instance = new PlayGamesPlatform();
				}
				return instance;
			}
		}

		/// <summary>
		/// For tests: drops the platform with its sign-in and what it kept; the next use makes a new one.
		/// </summary>
		public static void Reset() {
			instance = null;
		}

		/// <summary>
		/// Makes the platform Social.Active and returns it.
		/// </summary>
		public static PlayGamesPlatform Activate() {
			Debug.Log("Play Games: activated");
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser {
			get { return user; }
		}

		public void Authenticate(Action<bool> callback) {
			client.Authenticate(callback, false);
		}

		public bool IsAuthenticated() {
			return client.IsAuthenticated();
		}

		/// <summary>
		/// Fails (callback false, nothing kept) while nobody is signed in.
		/// </summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if (!IsAuthenticated()) {
				Debug.Log("Play Games: cannot report progress of " + achievementID + ", not signed in");
				callback(false);
				return;
			}
			achievementProgress[achievementID] = progress;
			Debug.Log(string.Format("Play Games: achievement {0} at {1}%", achievementID, progress));
			callback(true);
		}

		/// <summary>
		/// Fails (callback false, nothing kept) while nobody is signed in.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback) {
			if (!IsAuthenticated()) {
				Debug.Log("Play Games: cannot report a score to " + board + ", not signed in");
				callback(false);
				return;
			}
			leaderboardScores[board] = score;
			Debug.Log(string.Format("Play Games: score {0} on leaderboard {1}", score, board));
			callback(true);
		}

		public void ShowAchievementsUI() {
			Debug.Log("Play Games: achievements UI");
		}

		public void ShowLeaderboardUI() {
			Debug.Log("Play Games: leaderboard UI");
		}
	}
}
