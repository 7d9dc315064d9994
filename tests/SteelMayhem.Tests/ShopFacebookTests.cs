/*
 * Tests of the Facebook login and the friend-count gift against the fake FB state. Friends resets
 * that state, and GiftManager and Gold build the gift table and its drop. GiftScreen and
 * FriendsScreen build the gift, receive, friends and shop screens under one UIScreen. The login
 * tests check the story post, the friend count and auto-connect. The gift tests check the
 * countdown, claiming by wait time or for gold, and the friends screen's paging, invite and
 * logout. The next gift time is a static value that the tests set directly or delete from
 * PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Facebook;
using UnityEngine;
using Xunit;

public class ShopFacebookTests : ShopTest {

	/// <summary>
	/// Logged out, no stories or requests, and n friends who installed the game.
	/// </summary>
	static void Friends (int n) {
		FB.Logout();
		FB.feeds.Clear();
		FB.appRequests.Clear();
		FB.friends.Clear();
		for (int i = 0; i < n; i++) {
			// Ids start at 200 and the last name is the index, so the slots read "Friend 0",
			// "Friend 1" and so on.
			FB.friends.Add(new GraphUser((200 + i).ToString(), "Friend", i.ToString()));
		}
	}

	/// <summary>
	/// The gift manager with levels 12 h from 1 friend and 6 h from 3, and the given drop.
	/// </summary>
	static SNGiftManager GiftManager (SNGift gift) {
		SNGiftManager manager = Make<SNGiftManager>("SNGiftManager");
		// low keeps its default values; only high is set, to 3 friends and 21600 s (6 h).
		SNGiftLevel low = new SNGiftLevel();
		SNGiftLevel high = new SNGiftLevel();
		high.friendsCount = 3;
		high.time = 6 * 3600;
		manager.levels = new List<SNGiftLevel> { low, high };
		SNGiftDrop drop = new SNGiftDrop();
		drop.gift = gift;
		manager.drops = new SNGiftDrop[] { drop };
		return manager;
	}

	SNGiftScreen gifts;
	SNScreen friendsScreen;
	SNGiftRecieveScreen recieve;
	UIScreen screen;

	/// <summary>
	/// The Menu scene's gift screens over a menu, with the cash shop, for a player at level 1 with 10
	/// gold who logged in with friends friends; the gift table holds only gift. The gift screen is showing.
	/// </summary>
	void GiftScreen (int friends, SNGift gift) {
		Friends(friends);
		Scenes.Localization();
		Services();
		// An offer level of 99 keeps the player at level 1 on the default discount.
		Discounts(99);
		Store();
		SNManager sn = Make<SNManager>("SNManager");
		sn.Login();
		GiftManager(gift);
		UIManager manager = Scenes.UI();
		UIScreenElement menu = Scenes.ScreenElement<UIScreenElement>("Menu", manager);
		gifts = Scenes.ScreenElement<SNGiftScreen>("Gift", manager);
		((UILayer)gifts.view).clear = true;
		gifts.backButton = Scenes.Button("Back", gifts, -150);
		gifts.friendsButton = Scenes.Button("Friends", gifts, -100);
		gifts.claimButton = Scenes.Button("Claim", gifts, 0);
		gifts.claimNowButton = Scenes.Button("ClaimNow", gifts, 50);
		gifts.giftTitleText = Text("Title", gifts.view);
		gifts.claimNowPriceView = Make<UICMoney>("Price", gifts.view);
		gifts.claimNowPriceView.countText = Text("Count", gifts.claimNowPriceView);
		gifts.claimNowPriceView.typeIndicator = Make<UIIndicator>("Type", gifts.claimNowPriceView);
		gifts.giftsIndicator = Make<UIIndicator>("Levels", gifts.view);
		gifts.giftLevelsText = new UIText[] { Text("Level0", gifts.view), Text("Level1", gifts.view) };
		gifts.friendsCountText = Text("FriendsCount", gifts.view);
		recieve = Scenes.ScreenElement<SNGiftRecieveScreen>("GiftRecieve", manager);
		recieve.okButton = Scenes.Button("Ok", recieve, 0);
		recieve.itemTitle = Text("Title", recieve.view);
		recieve.itemView = Make<UIView>("Icon", recieve.view);
		recieve.itemText = Text("Text", recieve.view);
		WaitingScreen waiting;
		CashShopScreen shop = CashShop(manager, out waiting);
		friendsScreen = FriendsScreen(manager);
		screen = Screen(new UIScreen.State("Menu", menu), new UIScreen.State("Gift", gifts),
			new UIScreen.State("GiftRecieve", recieve), new UIScreen.State("Friends", friendsScreen),
			new UIScreen.State("WaitFriends", friendsScreen, waiting),
			new UIScreen.State("CashShop", shop), new UIScreen.State("WaitingCash", shop, waiting));
		Engine.Step();
		screen.Show("Menu");
		screen.Show("Gift");
	}

	/// <summary>
	/// The friends screen: back (y -150), invite (-100), logout (-50), page buttons (y 150) and a bar
	/// of two friend slots (y 50) made from the slot prefab.
	/// </summary>
	static SNScreen FriendsScreen (UIManager manager) {
		SNScreen friendsScreen = Scenes.ScreenElement<SNScreen>("Friends", manager);
		((UILayer)friendsScreen.view).clear = true;
		friendsScreen.backButton = Scenes.Button("Back", friendsScreen, -150);
		friendsScreen.friendsCountText = Text("Count", friendsScreen.view);
		SNFriends friends = Make<SNFriends>("FriendsList", friendsScreen.view);
		friends.view = (UILayer)friendsScreen.view;
		friendsScreen.friends = friends;
		friends.inviteButton = Scenes.Button("Invite", friendsScreen, -100);
		friends.logoutButton = Scenes.Button("Logout", friendsScreen, -50);
		friends.pagePrevButton = Scenes.Button("PagePrev", friendsScreen, 150);
		friends.pagePrevButton.localPosition = new Vector3(-100, 150, 0);
		friends.pageNextButton = Scenes.Button("PageNext", friendsScreen, 150);
		friends.pageNextButton.localPosition = new Vector3(100, 150, 0);
		friends.pagesText = Text("Pages", friendsScreen.view);

		// The bar's view prefab, registered under the name "FriendView".
		GameObject slot = new GameObject("FriendView");
		SNFriendView slotView = slot.AddComponent<SNFriendView>();
		slotView.toggle = slot.AddComponent<UIToggle>();
		slotView.toggle.size = new Vector2(80, 80);
		slotView.itemContent = Make<UITextUnicode>("Name", slotView);
		slotView.iconIndicator = Make<UIIndicator>("Avatar", slotView);
		slotView.iconView = Make<UIView>("Icon", slotView);
		Engine.RegisterPrefab("FriendView", slot);

		GameObject barObject = new GameObject("Bar");
		// The bar stays inactive while its fields are set, so its Unity start-up callbacks run on
		// activation with them filled.
		barObject.active = false;
		barObject.transform.parent = friends.transform;
		SNFriendsBar bar = barObject.AddComponent<SNFriendsBar>();
		bar.tabs = new List<UIToggle>();
		bar.layer = friends.view;
		bar.viewPrefab = slotView;
		bar.points = new Transform[2];
		for (int i = 0; i < 2; i++) {
			bar.points[i] = new GameObject("Point" + i).transform;
			// Two points at x -50 and 50 give two slots per page, so 5 friends make pages of 2, 2
			// and 1.
			bar.points[i].position = new Vector3(i * 100 - 50, 50, 0);
		}
		friends.bar = bar;
		barObject.active = true;
		return friendsScreen;
	}

	static SNGiftMoney Gold () {
		SNGiftMoney gold = Make<SNGiftMoney>("GoldGift");
		gold.moneyType = Money.Type.Gold;
		// With multiplier 2 a claim adds 2 gold, which takes the player from 10 to 12 in the claim
		// test.
		gold.multiplier = 2;
		return gold;
	}

	[Fact]
	public void LoginPostsTheStoryReadsTheProfileAndCountsFriendsWhoInstalled () {
		Friends(2);
		SNManager sn = Make<SNManager>("SNManager");
		// Nullable so that, if onDidLogin is never raised, Assert.True fails on null.
		bool? loggedIn = null;
		sn.onDidLogin += ok => loggedIn = ok;

		sn.Login();

		Assert.True(loggedIn);
		Assert.True(sn.loginned);
		Assert.True(sn.autoConnect);
		Assert.Equal(2, sn.friendsCount);
		Assert.Equal("https://play.google.com/store/apps/details?id=ru.ralmenex.steelmayhem", Assert.Single(FB.feeds)["link"]);
		Assert.Contains("Facebook user data loaded.", Log);
	}

	[Fact]
	public void AutoConnectLogsInAtInitAndLogoutEndsIt () {
		Friends(1);
		// The saved auto-connect flag makes the manager log in while it is made, with no Login
		// call.
		PlayerPrefs.SetInt("PlayerAutoConnect", 1);
		SNManager sn = Make<SNManager>("SNManager");
		Assert.True(sn.loginned);
		Assert.Equal(1, sn.friendsCount);
		Assert.Single(FB.feeds);

		sn.Logout();
		Assert.False(sn.loginned);
		Assert.False(sn.autoConnect);
		Assert.Equal(0, sn.friendsCount);
	}

	[Fact]
	public void TheGiftBarCountsDownToTheNextGiftTime () {
		Friends(0);
		Scenes.Localization();
		UIManager manager = Scenes.UI();
		Make<SNManager>("SNManager");
		GiftManager(null);
		SNGiftBar bar = Scenes.ScreenElement<SNGiftBar>("GiftBar", manager);
		bar.barButton = Scenes.Button("Gift", bar, 0);
		bar.barText = Text("Text", bar.view);
		bar.iconIndicator = Make<UIIndicator>("Icon", bar.view);
		UIScreen screen = Screen(new UIScreen.State("Menu", bar), new UIScreen.State("Gift"));
		// 3726 s is 1 h 2 min 6 s, and the pattern allows for the seconds already gone.
		SNGiftManager.nextGiftTime = DateTime.Now.AddSeconds(3726);
		Engine.Step();

		screen.Show("Menu");
		// A part of the 3726 s may already be gone when the bar reads it.
		Assert.Matches("^01:02:0[45]$", bar.barText.text);

		// Deleting the stored time makes the gift ready, and the 1.1 s run lets the bar redraw.
		PlayerPrefs.DeleteKey(SNGiftManager.NEXT_GIFT_TIME);
		Engine.Run(1.1f);
		Assert.Equal(LocalizationManager.GetCommonDataByKey("sn_gift_ready").title, bar.barText.text);

		Click(bar.barButton);
		Assert.Equal("Gift", screen.currentState);
	}

	[Fact]
	public void TheGiftCountdownReadsTheStoredTimeAfterTheLanguageOrRegionChanges () {
		CultureInfo culture = CultureInfo.CurrentCulture;
		try {
			Friends(0);
			Make<SNManager>("SNManager");
			SNGiftManager manager = GiftManager(null);
			// The time is written under en-US and read under ru-RU, whose date formats differ, so
			// the assertions check that the stored text is read back as the same countdown.
			CultureInfo.CurrentCulture = new CultureInfo("en-US");
			SNGiftManager.nextGiftTime = DateTime.Now.AddSeconds(3726);
			CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
			Assert.False(manager.ready);
			Assert.Matches("^01:02:0[45]$", manager.TimeToString());
		} finally {
			// Restores the thread's culture so that later tests don't run under ru-RU.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void ClaimingAReadyGiftCreditsItShowsItAndWaitsByTheFriendsCount () {
		// 3 friends reach the high level, so after the claim the next gift is about 6 h away.
		GiftScreen(3, Gold());
		Assert.True(gifts.claimButton.show);
		Assert.Equal("1:3+", gifts.giftLevelsText[0].text + ":" + gifts.giftLevelsText[1].text);

		Click(gifts.claimButton);

		Assert.Equal("GiftRecieve", screen.currentState);
		Assert.Equal(12, PlayerInfo.current.gold.count);
		Assert.Equal("Gold", recieve.itemTitle.text);
		Assert.Equal("+2", recieve.itemText.text);
		Assert.InRange((SNGiftManager.nextGiftTime - DateTime.Now).TotalHours, 5.99, 6.01);
	}

	[Fact]
	public void ClaimNowTakesGoldEqualToTheLevelOrOpensTheShopWhenGoldIsShort () {
		SNGiftAmmo ammo = Make<SNGiftAmmo>("AmmoGift");
		ammo.itemType = ItemType.PrimaryWeapon;
		// A gift one hour away hides Claim, which leaves Claim now.
		SNGiftManager.nextGiftTime = DateTime.Now.AddHours(1);
		// With 0 friends the player stays at the low level, so claiming now sets the next gift
		// about 12 h away.
		GiftScreen(0, ammo);
		Assert.False(gifts.claimButton.show);
		Assert.Equal("1", gifts.claimNowPriceView.countText.text);

		Click(gifts.claimNowButton);
		Assert.Equal("GiftRecieve", screen.currentState);
		Assert.Equal(9, PlayerInfo.current.gold.count);
		Assert.Equal(200, ShopData.current.FindItem("MGun").ammo.count);
		Assert.InRange((SNGiftManager.nextGiftTime - DateTime.Now).TotalHours, 11.99, 12.01);

		screen.Back();
		// Zeroing the saved gold leaves the 1-gold price unaffordable, so the button opens the
		// cash shop and takes nothing.
		PlayerPrefs.SetInt("Gold", 0);
		Click(gifts.claimNowButton);
		Assert.Equal("CashShop", screen.currentState);
		Assert.Equal(0, PlayerInfo.current.gold.count);
	}

	[Fact]
	public void TheFriendsScreenPagesThroughFriendsWhoInstalledInvitesAndLogsOut () {
		GiftScreen(5, Gold());
		// Friend 0's avatar comes from a local server that answers only by closing, after the page has turned.
		TcpListener slow = new TcpListener(IPAddress.Loopback, 0);
		slow.Start();
		FB.friends[0].pictureUrl = "http://127.0.0.1:" + ((IPEndPoint)slow.LocalEndpoint).Port + "/0.png";
		FlurryAndroid.events.Clear();
		Click(gifts.friendsButton);
		Assert.Equal("Friends", screen.currentState);
		Assert.Equal("Facebook", Assert.Single(FlurryAndroid.events).name);
		SNFriends friends = friendsScreen.friends;
		List<SNFriendView> views = friends.bar.views;
		Assert.Equal("5", friendsScreen.friendsCountText.text);
		Assert.Equal("Friend 0|Friend 1", views[0].itemContent.text + "|" + views[1].itemContent.text);
		Assert.Equal("Page:1/3", friends.pagesText.text);

		Click(friends.pageNextButton);
		Assert.Equal("Friend 2|Friend 3", views[0].itemContent.text + "|" + views[1].itemContent.text);
		// Stopping the listener ends friend 0's pending avatar request after the slot has moved on
		// to Friend 2. The 40 steps of 5 ms give that failure time to arrive before the slot's
		// icon state is checked.
		slow.Stop();
		for (int i = 0; i < 40; i++) {
			Engine.Step();
			Thread.Sleep(5);
		}
		Assert.Equal(0, views[0].iconIndicator.state);
		Click(friends.pageNextButton);
		Assert.Equal("Friend 4", views[0].itemContent.text);
		Assert.False(views[1].show);
		// The last page holds one friend, so the second slot and the next button are hidden.
		Assert.False(friends.pageNextButton.show);
		Assert.Equal("Page:3/3", friends.pagesText.text);

		Click(friends.inviteButton);
		Assert.Equal("The enemies are approaching. Join the battle now!", Assert.Single(FB.appRequests)["message"]);

		Click(friends.logoutButton);
		Assert.False(FB.IsLoggedIn);
		Assert.Equal("Gift", screen.currentState);
		Assert.Equal(0, SNManager.Find().friendsCount);
	}
}
