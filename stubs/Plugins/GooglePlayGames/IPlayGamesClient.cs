// Stand-in for the Google Play Games plug-in's client interface (GooglePlayGames.BasicApi.IPlayGamesClient): sign-in only.
using System;

namespace GooglePlayGames.BasicApi {

	/// <summary>
	/// The platform-specific side of Play Games, made by PlayGamesClientFactory. The stand-in's clients
	/// only sign in; PlayGamesPlatform keeps the reported progress itself.
	/// </summary>
	public interface IPlayGamesClient {
		void Authenticate(Action<bool> callback, bool silent);
		bool IsAuthenticated();
		string GetUserDisplayName();
	}
}
