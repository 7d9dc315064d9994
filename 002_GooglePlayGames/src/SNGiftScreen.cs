/*
 * Main gift screen. While it is shown, it switches once a second between a free claim button when
 * the gift is ready and a paid claim-now button with its price while the player waits. Both claims
 * open the gift result screen and then ask SNGiftManager for the gift. The friends button logs in
 * to the social network and opens the friends screen on success.
 */
using UnityEngine;

public class SNGiftScreen : UIScreenElement {
	public UIButton backButton;
	public UIButton friendsButton;
	public UIButton claimButton;
	public UIButton claimNowButton;

	public UIText giftTitleText;

	public UICMoney claimNowPriceView;

	public UIIndicator giftsIndicator;
	public UIText[] giftLevelsText;

	public UIText friendsCountText;

	private SNManager snManager;
	private SNGiftManager giftManager;

	/// <summary>
	/// The price in gold equals the player's level, so a level 12 player pays 12 gold.
	/// </summary>
	private Money claimNowPrice { get { return new Money(Money.Type.Gold, playerInfo.level.value); } }

	private PlayerInfo playerInfo;
	
	// Use this for initialization
	void Start () {
		snManager = SNManager.Find();
		giftManager = SNGiftManager.Find();
		playerInfo = PlayerInfo.current;
		claimButton.onClicked += delegate(UIButton a) {
			screen.Show("GiftRecieve");
			giftManager.RecieveGift();
		};
		claimNowButton.onClicked += delegate(UIButton a) {
			if (playerInfo.Payment(claimNowPrice, Operation.Supply)) {
				screen.Show("GiftRecieve");
				giftManager.RecieveGift();
			} else {
				// A failed payment opens the cash shop for the price's currency instead of giving
				// the gift.
				CashShopScreen.Show(claimNowPrice.type);
			}
		};
		backButton.onClicked += delegate(UIButton a) { screen.Back(); };
		friendsButton.onClicked += delegate(UIButton a) {
			Metrics.Facebook(playerInfo.level.value, playerInfo.playerType);
			// The handler is added on each press and removed in OnDidLogin, so each login answer
			// is handled once.
			snManager.onDidLogin += OnDidLogin;
			snManager.Login();
		};

		for (int i = 0; i < giftLevelsText.Length; i++) {
			// Labels show each level's friend threshold, with a plus on the last one, such as 1,
			// 5, 10+. levels needs at least as many entries as there are labels.
			giftLevelsText[i].text = string.Format("{0}{1}", giftManager.levels[i].friendsCount, i < giftLevelsText.Length - 1 ? string.Empty : "+");
		}
	}

	private float timer;
	void Update() {
		if (!show) { return; }
		timer += Time.deltaTime;
		if (timer >= 1.0f) { timer = 0.0f; UpdateGiftInfo(); }
	}

	private void OnDidLogin(bool success) {
		snManager.onDidLogin -= OnDidLogin;
		if (success) { screen.Show("Friends"); }
	}

	private void UpdateGiftInfo() {
		if (giftManager.ready) {
			giftTitleText.text = LocalizationManager.GetCommonDataByKey("sn_giftscreen_status_ready").title;
			claimButton.show = true;
			claimNowButton.show = claimNowPriceView.show = false;
		} else {
			giftTitleText.text = string.Format("{0} {1}", LocalizationManager.GetCommonDataByKey("sn_giftscreen_status_wait").title, giftManager.TimeToString());
			claimButton.show = false;
			claimNowButton.show = claimNowPriceView.show = true;
		}
	}
	
	public override void ViewDidAppear() {
		UpdateGiftInfo();
		giftsIndicator.SetState(giftManager.levels.IndexOf(giftManager.level));
		friendsCountText.text = string.Format("{0}:{1}", LocalizationManager.GetCommonDataByKey("sn_friends").title, snManager.friendsCount);
		claimNowPriceView.price = claimNowPrice;
	}
}
