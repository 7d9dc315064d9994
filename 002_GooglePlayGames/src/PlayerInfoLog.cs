/*
 * Logs player economy events from PlayerInfo. Each money change updates the money leaderboard and
 * then sends a metric, unless the change is zero or a SetValue. The first purchase is sent once,
 * and the flag is kept in PlayerPrefs so later sessions skip it.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerInfo))]
public class PlayerInfoLog : MonoBehaviour {
	const string KEY_PLAYER_FIRST_BUY = "PlayerFirstBuy";
	public PlayerInfo playerInfo;

	MoneyLeaderboard moneyLeaderboardCache;

	void Start() {
		playerInfo.onMoneyChanged += OnPlayerMoneyChanged;
		playerInfo.onItemBought += OnPlayerItemBought;
	}

	void OnPlayerMoneyChanged(Money money, Money delta, Operation operation) {
		moneyLeaderboard.UpdateMoney(money);

		// The leaderboard is updated before this check, so it also sees zero and SetValue changes.
		if (delta.count == 0 || operation == Operation.SetValue) {
			return;
		}
		
		// A type other than Cash or Gold keeps the empty name and is still sent.
		string metric = string.Empty;
		if (delta.type == Money.Type.Cash && delta.count < 0) {
			metric = "MoneyCash-";
		}
		if (delta.type == Money.Type.Cash && delta.count > 0) {
			metric = "MoneyCash+";
		}
		if (delta.type == Money.Type.Gold && delta.count < 0) {
			metric = "MoneyGold-";
		}
		if (delta.type == Money.Type.Gold && delta.count > 0) {
			metric = "MoneyGold+";
		}
		
		
		Metrics.MoneyChange(metric, operation, delta.count, playerInfo.level.value, playerInfo.playerType);
	}
	
	void OnPlayerItemBought(Item item) {
		if (!playerFirstBuy) {
			Metrics.FirstBuy(item.id, playerInfo.level.value, playerInfo.playerType);
			playerFirstBuy = true;
		}
	}
	
	public bool playerFirstBuy {
		get { return PlayerPrefs.GetInt(KEY_PLAYER_FIRST_BUY, 0) == 0 ? false : true; }
		set { PlayerPrefs.SetInt(KEY_PLAYER_FIRST_BUY, value == false ? 0 : 1); }
	}

	MoneyLeaderboard moneyLeaderboard {
		get {
			if (moneyLeaderboardCache == null) {
				moneyLeaderboardCache = MoneyLeaderboard.Find();
			} 
			return moneyLeaderboardCache;
		}
	}
}
