/*
 * Tests the Notificator. Once created, it cancels the notification whose id was saved. On pause or
 * destroy, it schedules one at the later of three minutes and the next gift time. Resuming cancels
 * the notification again.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuNotificationTests : GameTest {

	/// <summary>
	/// Asserts that exactly one notification is pending and that its id is the one saved in
	/// PlayerPrefs, then returns it.
	/// </summary>
	static EtceteraAndroid.Notification Pending () {
		Assert.Single(EtceteraAndroid.notifications);
		foreach (EtceteraAndroid.Notification notification in EtceteraAndroid.notifications.Values) {
			Assert.Equal(notification.id, PlayerPrefs.GetInt("NotificationId"));
			return notification;
		}
		return null;
	}

	[Fact]
	public void NotificatorCancelsTheSavedOneAndSchedulesOnPauseOrDestroyAtTheLaterOfThreeMinutesAndTheNextGift () {
		Scenes.Localization();
		EtceteraAndroid.notifications.Clear();
		// Schedules a notification and saves its id, as a previous session would leave it.
		PlayerPrefs.SetInt("NotificationId", EtceteraAndroid.scheduleNotification(60, "", "", "", "", -1));

		Notificator notificator = Make<Notificator>("Notificator");
		// Creating the Notificator cancels the saved notification.
		Assert.Empty(EtceteraAndroid.notifications);

		Engine.SendApplicationPause(true);
		EtceteraAndroid.Notification notification = Pending();
		// With no gift pending, pausing schedules at three minutes. The range allows a second of
		// rounding.
		Assert.InRange(notification.secondsFromNow, 179, 180);
		Assert.Equal("Steel Mayhem", notification.title);
		Assert.Equal("Your robot is waiting for you. The enemies are approaching!", notification.subtitle);
		// Resuming cancels the pending notification.
		Engine.SendApplicationPause(false);
		Assert.Empty(EtceteraAndroid.notifications);

		// With the next gift an hour away, destroying the Notificator schedules at about 3600 s,
		// the later of the two times.
		SNGiftManager.nextGiftTime = DateTime.Now.AddHours(1);
		UnityEngine.Object.Destroy(notificator.gameObject);
		Engine.Step();
		Assert.InRange(Pending().secondsFromNow, 3595, 3600);
	}
}
