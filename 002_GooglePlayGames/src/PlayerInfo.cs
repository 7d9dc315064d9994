/*
 * Stores the player's profile in PlayerPrefs: cash, gold, experience, player type and equipped
 * item per ItemType. The component survives scene loads, and current finds the tagged instance or
 * creates one from the "PlayerInfo" resource. Level, level progress and repair cost derive from
 * exp and the LevelsData table on the same tagged object. Money flows through Income or Payment
 * into UpdatePlayerBalance, which writes the balance and then raises onMoneyChanged and onUpdated.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PlayerInfo : MonoBehaviour {
	public const string KEY_CASH = "Cash";
	public const string KEY_GOLD = "Gold";
	public const string KEY_EXP  = "Exp";
	public const string KEY_PLAYER_TYPE  = "PlayerType";
	public int defaultCash;
	public int defaultGold;
	public int defaultExp;
	public string[] defaultItems = new string[] { "MGun", "Empty", "Head1", "Body1", "Arms1", "Legs1" };

	public event Action <PlayerInfo> onUpdated;
	public event Action <Money, Money, Operation> onMoneyChanged;
	public event Action <Item> onItemBought;
	public event Action <PlayerInfo> onExpChanged;
	public event Action <PlayerInfo> onLevelChanged;

	private LevelsData levelsData;

	/// <summary>
	/// Each read searches by tag; the instantiated prefab's Awake runs during Instantiate.
	/// </summary>
	public static PlayerInfo current {
		get {
			GameObject gameObject = GameObject.FindWithTag ("PlayerInfo");
			if (gameObject == null) {
				gameObject = (GameObject)Instantiate (Resources.Load ("PlayerInfo"));
			}

			return gameObject.GetComponent <PlayerInfo> ();
		}
	}

	public List <LevelInfo> levels {
		get {
			return levelsData.levels;
		}
	}

	public int playerType {
		get {
			return PlayerPrefs.GetInt (KEY_PLAYER_TYPE, 0);
		}
		set {
			PlayerPrefs.SetInt (KEY_PLAYER_TYPE, value);
		}
	}
	
	void Awake () {
		DontDestroyOnLoad (this);
		levelsData = LevelsData.current;
	}

	public LevelInfo level {
		get {
			// Keeps the last entry in list order whose threshold is at or below exp, falling back
			// to the first entry. Example: thresholds 0, 100, 250 and exp 120 give the second
			// entry. The table needs at least one entry.
			LevelInfo result = levels[0];
			for (int i = 0; i < levels.Count; i++) {
				LevelInfo item = levels[i];
				if (exp >= item.exp) {
					result = item;
				}
			}
			return result;
		}
	}

	public int levelExp {
		get {
			int levelValue = level.value;
			// Indexes by value-1, treating value as the entry's 1-based position; in the example
			// 120 - 100 gives 20.
			return exp - levels[levelValue-1].exp;
		}
	}

	public int levelExpGap {
		get {
			int levelValue = level.value;
			// Reads the next entry; at the last level, which has none, the gap into it is used.
			int nextIndex = Mathf.Min (levelValue, levels.Count-1);
			return levels[nextIndex].exp - levels[nextIndex-1].exp;
		}
	}

	public Money repairCost {
		get {
			int levelValue = level.value;
			return levels[levelValue-1].repair;
		}
	}

	public void AddExp (int count) {
		int previousLevel = level.value;
		int newValue = exp + count;
		int maxLevelValue = levels[levels.Count-1].exp;
		
		// Caps the total at the last threshold and floors it at 0: exp 90 plus 200 with thresholds
		// 0, 100, 250 stores 250.
		newValue = Mathf.Clamp (newValue, 0, maxLevelValue);
		
		exp = newValue;

		OnExpChanged ();
		
		// Fires once even when several levels are gained, and never on a drop.
		if (level.value > previousLevel) {
			OnLevelChanged ();
		}
	}

	public Money cash {
		get {
			// Each read builds a new Money from prefs; the default applies until the first write,
			// and the setter stores only count.
			return new Money (Money.Type.Cash, PlayerPrefs.GetInt (KEY_CASH, defaultCash));
		}

		set {
			PlayerPrefs.SetInt (KEY_CASH, value.count);
		}
	}

	public Money gold {
		get {
			return new Money (Money.Type.Gold, PlayerPrefs.GetInt (KEY_GOLD, defaultGold));
		}

		set {
			PlayerPrefs.SetInt (KEY_GOLD, value.count);
		}
	}

	public int exp {
		get {
			return PlayerPrefs.GetInt (KEY_EXP, defaultExp);
		}

		set {
			PlayerPrefs.SetInt (KEY_EXP, value);
		}
	}

	public bool CanPurchase (Money money) {
		return money.type == Money.Type.Cash ? cash.count >= money.count : gold.count >= money.count;
	}

	public void Income (Money money, Operation operation) {
		Money current = GetMoneyByType (money.type);
		current += money;
		UpdatePlayerBalance (current, money, operation);
	}
	
	public bool Payment (Money money, Operation operation) {
		Money current = GetMoneyByType (money.type);
		// For matching types >= compares counts; on failure nothing is written and no event fires.
		if (current >= money) {
			current -= money;
			// The delta reported to listeners is negative for payments.
			UpdatePlayerBalance (current, -money, operation);
			return true;
		}

		return false;
	}

	public bool Payment (Item item) {
		// Returns true when the price is paid; buy listeners, if any, are told of it.
		if (item != null && Payment (item.buy.price, Operation.Item)) {
			if (onItemBought != null)
				onItemBought (item);
			return true;
		}
		return false;
	}

	public Money GetMoneyByType (Money.Type type) {
		return type == Money.Type.Cash ? cash : gold;
	}

	/// <summary>
	/// money is the new balance, not the change; listeners get it and the delta before onUpdated
	/// runs.
	/// </summary>
	public void UpdatePlayerBalance (Money money, Money delta, Operation operation) {
		if (money.type == Money.Type.Cash) {
			cash = money;
		} else {
			gold = money;
		}

		OnMoneyChanged (money, delta, operation);
		NotifyListeners ();
	}

	public string GetEquippedItemByType (ItemType type) {
		// The key is the enum name, and the default comes from defaultItems at the enum's numeric
		// value, so that array is ordered by ItemType.
		return PlayerPrefs.GetString (type.ToString (), defaultItems [(int) type]);
	}

	public void Equip (ItemType type, string tag) {
		PlayerPrefs.SetString (type.ToString (), tag);
		NotifyListeners ();
	}

	public int GetShopCategotyByItemType (ItemType itemType) {
		switch (itemType) {
			case ItemType.PrimaryWeapon:
				return 0;
			case ItemType.SpecialWeapon:
				return 1;
			default:
				return 2;
		}
	}

	public float GetPlayerProgress () {
		return 0f;
	}

	public void Reset () {
		// DeleteAll clears every PlayerPrefs key, not only those above, and no listener is told.
		PlayerPrefs.DeleteAll ();
		ShopData.current.ResetCache ();
	}

	private void NotifyListeners () {
		if (onUpdated != null) {
			onUpdated (this);
		}
	}

	private void OnMoneyChanged (Money money, Money delta, Operation operation) {
		if (onMoneyChanged != null) {
			onMoneyChanged (money, delta, operation);
		}
	}

	private void OnExpChanged () {
		if (onExpChanged != null) {
			onExpChanged (this);
		}
	}

	private void OnLevelChanged () {
		if (onLevelChanged != null) {
			onLevelChanged (this);
		}
	}
}

public struct Money {
	public enum Type {
		Cash,
		Gold
	}

	public Type type;
	public int count;

	public Money (Type type, int count) {
		this.type = type;
		this.count = count;
	}

	public Money (Type type) {
		this.type = type;
		this.count = 0;
	}

	/// <summary>
	/// Adding or subtracting a different type returns the left operand unchanged.
	/// </summary>
	public static Money operator + (Money a, Money b) {
		return a.type == b.type ? new Money (a.type, a.count + b.count) : a;
	}

	public static Money operator - (Money a, Money b) {
		return a.type == b.type ? new Money (a.type, a.count - b.count) : a;
	}

	public static Money operator - (Money a) {
		return new Money (a.type, -a.count);
	}

	public static bool operator == (Money a, Money b) {
		return a.type == b.type && a.count == b.count;
	}

	public static bool operator != (Money a, Money b) {
		return !(a == b);
	}

	/// <summary>
	/// Different types are never greater than each other.
	/// </summary>
	public static bool operator > (Money a, Money b) {
		return a.type == b.type && a.count > b.count;
	}

	public static bool operator < (Money a, Money b) {
		return !(a > b);
	}

	public static bool operator >= (Money a, Money b) {
		return a > b || a == b;
	}

	public static bool operator <= (Money a, Money b) {
		return a < b || a == b;
	}
}
