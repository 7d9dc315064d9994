// Stand-in-only type of the Facebook SDK stand-in (no such type in the real SDK): a user the local Graph answers about.
namespace Facebook {

	/// <summary>
	/// The signed-in profile (FB.profile) or one of its friends (FB.friends) as the Graph stand-in
	/// reports them.
	/// </summary>
	public class GraphUser {
		public string id;
		public string firstName;
		public string lastName;

		/// <summary>
		/// Null reports Graph's own picture address for the id, which has no .jpg/.png, so the game
		/// does not download it.
		/// </summary>
		public string pictureUrl;

		public GraphUser(string id, string firstName, string lastName) {
			this.id = id;
			this.firstName = firstName;
			this.lastName = lastName;
		}
	}
}
