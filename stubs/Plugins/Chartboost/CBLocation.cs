// Stand-in for the Chartboost Unity SDK's ad location (ChartboostSDK.CBLocation): only the locations the game uses.
namespace ChartboostSDK {

	/// <summary>
	/// A named place in the game where an ad may show.
	/// </summary>
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");
		public static readonly CBLocation MainMenu = new CBLocation("Main Menu");

		private string name;

		private CBLocation(string name) {
			this.name = name;
		}

		public override string ToString() {
			return name;
		}
	}
}
