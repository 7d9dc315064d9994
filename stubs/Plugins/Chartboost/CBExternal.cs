// Stand-in for the Chartboost Unity SDK's native bridge (ChartboostSDK.CBExternal): only the back-key call.
using UnityEngine;

namespace ChartboostSDK {

	/// <summary>
	/// Passes the back key to the ad SDK.
	/// </summary>
	public class CBExternal {

		/// <summary>
		/// True when the key closed an ad. No ad ever shows here, so it is always false.
		/// </summary>
		public static bool onBackPressed() {
			Debug.Log("Chartboost: back pressed, no ad to close");
			return false;
		}
	}
}
