// Stand-in for the Chartboost Unity SDK (ChartboostSDK.Chartboost): no ad network; no ad ever shows, requests are kept in memory.
using UnityEngine;
using System;
using System.Collections.Generic;

namespace ChartboostSDK {

	/// <summary>
	/// Ad requests are logged and kept, but no ad shows, so no impression is visible unless a test says
	/// so, and no video completes by itself. A test raises didCompleteRewardedVideo with completeRewardedVideo.
	/// </summary>
	public class Chartboost {

		/// <summary>
		/// Raised with the location and the reward when a rewarded video has been watched to the end.
		/// </summary>
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		/// <summary>
		/// The locations of the interstitials asked for, oldest first.
		/// </summary>
		public static List<CBLocation> interstitialRequests = new List<CBLocation>();

		/// <summary>
		/// The locations of the rewarded videos asked for, oldest first.
		/// </summary>
		public static List<CBLocation> rewardedVideoRequests = new List<CBLocation>();

		public static void showInterstitial(CBLocation location) {
			interstitialRequests.Add(location);
			Debug.Log("Chartboost: no interstitial to show at " + location);
		}

		public static void showRewardedVideo(CBLocation location) {
			rewardedVideoRequests.Add(location);
			Debug.Log("Chartboost: no rewarded video to show at " + location);
		}

		/// <summary>
		/// False: no ad is on screen. Only a test sets it, to stand for an ad being shown.
		/// </summary>
		public static bool impressionVisible;

		public static bool isImpressionVisible() {
			return impressionVisible;
		}

		/// <summary>
		/// For tests only: reports a rewarded video at location as watched, raising
		/// didCompleteRewardedVideo with reward. Nothing in the stand-in calls it.
		/// </summary>
		public static void completeRewardedVideo(CBLocation location, int reward) {
			Debug.Log(string.Format("Chartboost: rewarded video completed at {0}, reward {1}", location, reward));
			if (didCompleteRewardedVideo != null) {
				didCompleteRewardedVideo(location, reward);
			}
		}
	}
}
