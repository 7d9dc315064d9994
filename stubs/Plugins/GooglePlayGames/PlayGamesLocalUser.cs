// Stand-in for the Google Play Games plug-in's local user (GooglePlayGames.PlayGamesLocalUser): signs in through the platform.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	/// <summary>
	/// Social.localUser while PlayGamesPlatform is active.
	/// </summary>
	public class PlayGamesLocalUser : ILocalUser {

		private PlayGamesPlatform platform;

		internal PlayGamesLocalUser(PlayGamesPlatform platform) {
			this.platform = platform;
		}

		public void Authenticate(Action<bool> callback) {
			platform.Authenticate(callback);
		}

		public bool authenticated {
			get { return platform.IsAuthenticated(); }
		}
	}
}
