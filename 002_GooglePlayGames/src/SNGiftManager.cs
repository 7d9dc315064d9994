/*
 * Runs a timed gift. The time of the next gift is saved in PlayerPrefs, and the wait after each
 * gift comes from the gift level reached by SNManager's friend count. Claiming first stores the
 * next time, then draws a gift by weighted chance, applies it and raises onGiftRecieved.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SNGiftManager : MonoBehaviour {
	public event System.Action<SNGift> onGiftRecieved;
	public const string NEXT_GIFT_TIME = "SNNextGiftTime";
	private const int SECONDS_PER_HOUR = 3600;
	private const int SECONDS_PER_MINUTE = 60;

	private SNManager snManagerCache;

	private SNManager snManager {
		get {
			if (snManagerCache == null) {
				snManagerCache = SNManager.Find();
			}
			return snManagerCache;
		}
	}
	
	public int timeLeft { get { return (int)(nextGiftTime - DateTime.Now).TotalSeconds; } }
	/// <summary>
	/// With no stored time the gift is ready, so the first claim never waits.
	/// </summary>
	public bool ready { get { return !PlayerPrefs.HasKey(NEXT_GIFT_TIME) || timeLeft <= 0; } }

	public static DateTime nextGiftTime {
		// Without a stored value this returns the current time, which makes timeLeft about zero.
		get { return PlayerPrefs.HasKey(NEXT_GIFT_TIME) ? DateTime.Parse(PlayerPrefs.GetString(NEXT_GIFT_TIME), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind) : DateTime.Now; }
		// Stored in the round-trip format, which reads back the same whatever the device's language
		// or region.
		set { PlayerPrefs.SetString(NEXT_GIFT_TIME, value.ToString("o", System.Globalization.CultureInfo.InvariantCulture)); }
	}

	
	public List<SNGiftLevel> levels;
	public SNGiftDrop[] drops;

	public SNGiftLevel level {
		get {
			// Keeps the last level whose friendsCount is reached, starting from levels[0].
			// Example: with thresholds 1, 5 and 10 and 7 friends, the level for 5 is chosen.
			// levels must not be empty.
			var result = levels[0];
			for (int i = 0; i < levels.Count; i++) {
				var level = levels[i];
				if (snManager.friendsCount >= level.friendsCount) { result = level; }
			}
			return result;
		}
	}
	
	public static SNGiftManager Find() {
		return (SNGiftManager)FindObjectOfType(typeof(SNGiftManager));
	}

	public void RecieveGift() {
		nextGiftTime = DateTime.Now.AddSeconds(level.time);
		var gift = GenerateGift();
		if (gift != null) {
			gift.Recieve();
			if (onGiftRecieved != null) { onGiftRecieved(gift); }
		}
	}
	
	private SNGift GenerateGift() {
		float value = UnityEngine.Random.value;
		float cumulativeChance = 0.0f;
		foreach (var drop in drops) {
			cumulativeChance += drop.chance;
			// Example: with chances 0.5 and 0.3 and a roll of 0.6, the first drop is passed (0.5)
			// and the second is picked (0.8). A roll at or above the total gives no gift.
			if (cumulativeChance > value) {
				return drop.gift;
			}
		}
		return null;
	}
	
	public string TimeToString() {
		// Example: 3725 seconds left give 1 h, 2 m and 5 s, shown as 01:02:05.
		int h = timeLeft / SECONDS_PER_HOUR;
		int m = (timeLeft - h * SECONDS_PER_HOUR) / SECONDS_PER_MINUTE;
		int s = (timeLeft - h * SECONDS_PER_HOUR - m * SECONDS_PER_MINUTE);
		return string.Format("{0}{1}:{2}{3}:{4}{5}", h < 10 ? "0" : string.Empty, h, m < 10 ? "0" : string.Empty, m, s < 10 ? "0" : string.Empty, s);
	}
}

[System.Serializable]
public class SNGiftLevel {
	public int friendsCount = 1;
	/// <summary>
	/// Wait after a claim in seconds; 12 * 3600 is twelve hours.
	/// </summary>
	public int time = 12 * 3600;
}

[System.Serializable]
public class SNGiftDrop {
	public SNGift gift;
	public float chance = 1.0f;
}
