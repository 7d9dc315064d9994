// Stand-in for the Google Play Games plug-in's Android client (GooglePlayGames.Android.AndroidClient): no Play services; sign-in succeeds for a local user.
using UnityEngine;
using System;

namespace GooglePlayGames.Android {

	/// <summary>
	/// Signs in a local player at once; there is no Google account behind it.
	/// </summary>
	public class AndroidClient : GooglePlayGames.BasicApi.IPlayGamesClient {

		private bool authenticated;

		public void Authenticate(Action<bool> callback, bool silent) {
			authenticated = true;
			Debug.Log("Play Games: signed in as " + GetUserDisplayName());
			callback(true);
		}

		public bool IsAuthenticated() {
			return authenticated;
		}

		public string GetUserDisplayName() {
			return "Local Player";
		}
	}
}
