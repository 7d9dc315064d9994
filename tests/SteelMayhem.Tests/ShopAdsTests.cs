/*
 * Checks the ad hooks against the ChartboostSDK calls: an interstitial on every second mission map
 * visit, the rewarded video behind the shop's get-free button, and the touch block that turns UI
 * input off while an ad is visible.
 */
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class ShopAdsTests : ShopTest {

	[Fact]
	public void EverySecondVisitToTheMissionMapShowsAnInterstitial () {
		Chartboost.interstitialRequests.Clear();
		UIManager manager = Scenes.UI();

		MissionMap(manager);
		Engine.Step();
		Assert.Empty(Chartboost.interstitialRequests);
		// ToShowAds counts down: the first visit stores 1 and shows nothing; the second reaches 0
		// and requests an interstitial at MainMenu.
		Assert.Contains("Ads will shown in :1", Log);
		Assert.Equal(1, PlayerPrefs.GetInt("ToShowAds"));

		MissionMap(manager);
		Engine.Step();
		Assert.Equal(new[] { CBLocation.MainMenu }, Chartboost.interstitialRequests);
		Assert.Equal(0, PlayerPrefs.GetInt("ToShowAds"));
	}

	[Fact]
	public void GetFreeInTheShopAsksForAVideoAndItsCompletionCreditsGold () {
		ClearStaticEvent(typeof(Chartboost), "didCompleteRewardedVideo");
		Chartboost.rewardedVideoRequests.Clear();
		Scenes.Localization();
		Services();
		Discounts(99);
		Store();
		Make<MyCBManager>("CBManager");
		WaitingScreen waiting;
		CashShopScreen shop = CashShop(Scenes.UI(), out waiting);
		UIScreen screen = Screen(new UIScreen.State("CashShop", shop), new UIScreen.State("WaitingCash", shop, waiting));
		Engine.Step();
		CashShopScreen.Show(Money.Type.Gold);

		Click(shop.getFreeButton);
		Assert.Equal(new[] { CBLocation.Default }, Chartboost.rewardedVideoRequests);
		// Completing the video with a reward of 3 takes gold from the starting 10 to 13.
		Chartboost.completeRewardedVideo(CBLocation.Default, 3);

		Assert.Equal(13, PlayerInfo.current.gold.count);
		Assert.Contains("CB: Reward fo video", Log);
		ClearStaticEvent(typeof(Chartboost), "didCompleteRewardedVideo");
	}

	[Fact]
	public void TheTouchBlockTurnsUIInputOffOnlyWhileAnAdIsVisible () {
		Make<ChartboostTouchBlock>("TouchBlock");
		MyCBManager.Show();
		Chartboost.impressionVisible = true;
		Engine.Step();
		Assert.False(UIManager.enableInput);

		Chartboost.impressionVisible = false;
		Engine.Step();
		Assert.True(UIManager.enableInput);
	}
}
