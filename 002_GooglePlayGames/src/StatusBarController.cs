/*
 * Keeps the status bar in step with the current player: refreshes it when the screen is about to
 * appear and again on money and experience change events.
 */
using UnityEngine;

public class StatusBarController : UIScreenElement {
	public StatusBar statusBar;
	private PlayerInfo playerInfo;

	public UIButton addCashButton;
	public UIButton addMoneyButton;
	
	private void Awake() {
		// Cached in Awake so it is set before Start subscribes to its events.
		playerInfo = PlayerInfo.current;
	}

	private void Start () {
		addCashButton.onClicked += (a) => {
			CashShopScreen.Show(Money.Type.Cash);
		};
		
		addMoneyButton.onClicked += (a) => {
			CashShopScreen.Show(Money.Type.Cash);
		};
		
		// These events cover only changes made after this point, which is why ViewWillAppear also
		// refreshes everything.
		playerInfo.onMoneyChanged += OnMoneyChanged;
		playerInfo.onExpChanged += OnExpChanged;
		playerInfo.onLevelChanged += OnLevelChanged;
	}
	
	private void UpdateMoney() {
		statusBar.moneyCash = playerInfo.cash.count;
		statusBar.moneyMedals = playerInfo.gold.count;
	}
	
	private void UpdateLevel() {
		statusBar.level = playerInfo.level.value;
		statusBar.SetExp(playerInfo.levelExp, playerInfo.levelExpGap);
	}

	/// <summary>
	/// The arguments are ignored; the totals are read again from the player.
	/// </summary>
	private void OnMoneyChanged(Money money, Money delta, Operation operation) {
		UpdateMoney();
	}
	
	private void OnExpChanged(PlayerInfo playerInfo) {
		UpdateLevel();
	}
	
	private void OnLevelChanged(PlayerInfo playerInfo) {
		Debug.Log("NEW LEVEL "+playerInfo.level);
	}
	
	/// <summary>
	/// Unsubscribes so the player object stops calling into a destroyed controller.
	/// </summary>
	private void OnDestroy() {
		playerInfo.onMoneyChanged -= OnMoneyChanged;
		playerInfo.onExpChanged -= OnExpChanged;
		playerInfo.onLevelChanged -= OnLevelChanged;
	}
	
	public override void ViewWillAppear () {
		UpdateMoney();
		UpdateLevel();
	}
}
