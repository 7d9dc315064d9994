// Stand-in for Unity's engine (UnityEngine): the signed-in player of a social platform.
using System;

namespace UnityEngine.SocialPlatforms {

	/// <summary>
	/// Only the members the game reaches are declared (Unity's ILocalUser also extends IUserProfile).
	/// </summary>
	public interface ILocalUser {

		bool authenticated { get; }

		/// <summary>
		/// Signs in; callback gets whether it worked.
		/// </summary>
		void Authenticate(Action<bool> callback);
	}
}
