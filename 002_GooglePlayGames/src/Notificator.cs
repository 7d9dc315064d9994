/*
 * Keeps one local notification scheduled while the app is paused or closed. Its id is stored in
 * PlayerPrefs under "NotificationId" so that the next launch can cancel it in Awake, and resuming
 * cancels it too. The fire time is the later of the next gift time and TIME seconds from now.
 */
using UnityEngine;
using System;

public class Notificator : MonoBehaviour {
	

	public string notificationLocalizationKey = "notification_text";

	int oldNotification;

	void Awake () {
		DontDestroyOnLoad(this.gameObject);
		oldNotification = PlayerPrefs.GetInt("NotificationId");
		// GetInt returns 0 when nothing was stored, so nothing is cancelled on a first launch.
		if(oldNotification != 0) {
			EtceteraAndroid.cancelNotification(oldNotification);
		}
	}
	
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			string text = LocalizationManager.GetCommonDataByKey(notificationLocalizationKey).title;
			DateTime notificationTime = DateTime.Now.AddSeconds(TIME);
			// For example, with the next gift 10 minutes away the delay is about 600 seconds; if
			// the gift time has passed, the delay is 180.
			DateTime fireTime = SNGiftManager.nextGiftTime > notificationTime ? SNGiftManager.nextGiftTime : notificationTime;
			oldNotification = EtceteraAndroid.scheduleNotification((long)(fireTime - DateTime.Now).TotalSeconds, "Steel Mayhem",text, text, "", -1);
			PlayerPrefs.SetInt("NotificationId", oldNotification);
			// Saving at once keeps the id even if the process ends while paused.
			PlayerPrefs.Save();
		} else {
			EtceteraAndroid.cancelNotification(oldNotification);
		}

	}
	
	/// <summary>
	/// Schedules again on destroy, because quitting may not raise a pause event first; one scheduled
	/// by a pause is cancelled first.
	/// </summary>
	void OnDestroy() {
		EtceteraAndroid.cancelNotification(oldNotification);
		string text = LocalizationManager.GetCommonDataByKey(notificationLocalizationKey).title;
		DateTime notificationTime = DateTime.Now.AddSeconds(TIME);
		DateTime fireTime = SNGiftManager.nextGiftTime > notificationTime ? SNGiftManager.nextGiftTime : notificationTime;
		oldNotification = EtceteraAndroid.scheduleNotification((long)(fireTime - DateTime.Now).TotalSeconds, "Steel Mayhem",text, text, "", -1);
		PlayerPrefs.SetInt("NotificationId", oldNotification);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Delay in seconds.
	/// </summary>
	public const double TIME = 180;
}
