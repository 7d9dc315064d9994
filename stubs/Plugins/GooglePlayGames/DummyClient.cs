// Stand-in for the Google Play Games plug-in's editor client (GooglePlayGames.BasicApi.DummyClient): as in the plug-in, sign-in always fails.
using UnityEngine;
using System;

namespace GooglePlayGames.BasicApi {

	/// <summary>
	/// The client used in the Unity editor, where Play Games is not available: nobody ever signs in.
	/// </summary>
	public class DummyClient : IPlayGamesClient {

		public void Authenticate(Action<bool> callback, bool silent) {
			Debug.Log("Play Games: no sign-in in the editor (DummyClient)");
			callback(false);
		}

		public bool IsAuthenticated() {
			return false;
		}

		public string GetUserDisplayName() {
			return string.Empty;
		}
	}
}
