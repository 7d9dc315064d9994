// Stand-in for the Prime31 Etcetera plug-in (EtceteraAndroid), local notifications only: nothing is shown; scheduled notifications are kept in memory.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the local notifications the game schedules, by id, until they are cancelled. Nothing is
/// ever delivered.
/// </summary>
public class EtceteraAndroid {

	/// <summary>
	/// One scheduled notification, with the arguments it was scheduled with.
	/// </summary>
	public class Notification {
		public int id;
		public long secondsFromNow;
		public string title;
		public string subtitle;
		public string tickerText;
		public string extraData;
		public int requestCode;
	}

	/// <summary>
	/// The notifications scheduled and not cancelled, by id.
	/// </summary>
	public static Dictionary<int, Notification> notifications = new Dictionary<int, Notification>();

	/// <summary>
	/// Ids start at 1, so 0 never names a notification (the game reads 0 as "nothing pending").
	/// </summary>
	private static int lastId;

	public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, int requestCode) {
		Notification notification = new Notification();
		notification.id = ++lastId;
		notification.secondsFromNow = secondsFromNow;
		notification.title = title;
		notification.subtitle = subtitle;
		notification.tickerText = tickerText;
		notification.extraData = extraData;
		notification.requestCode = requestCode;
		notifications[notification.id] = notification;

		Debug.Log(string.Format("Etcetera: notification {0} scheduled in {1} s: {2}", notification.id, secondsFromNow, subtitle));
		return notification.id;
	}

	/// <summary>
	/// An unknown id (e.g. one saved by an earlier run) is ignored.
	/// </summary>
	public static void cancelNotification(int notificationId) {
		if (notifications.Remove(notificationId)) {
			Debug.Log(string.Format("Etcetera: notification {0} cancelled", notificationId));
		}
	}
}
