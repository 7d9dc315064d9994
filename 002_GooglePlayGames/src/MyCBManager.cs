/*
 * Wraps Chartboost calls, and the object survives scene loads. From Start, each completed rewarded
 * video grants gold equal to the count the SDK reports. Static helpers show an interstitial at the
 * main-menu location, show a rewarded video and report whether an ad is visible.
 */
using UnityEngine;

public class MyCBManager : MonoBehaviour 
{	
	public string iosAppId;
	public string iosAppSig;
	
	public string androidAppId;
	public string androidAppSig;
	
	public int goldReward = 2;
	
	static System.Action<ChartboostSDK.CBLocation, int> ck;
	
	void Start()
	{
		DontDestroyOnLoad(gameObject);
		
		ChartboostSDK.Chartboost.didCompleteRewardedVideo += delegate(ChartboostSDK.CBLocation location, int i) {
			RewardForVideo(i);
		};
	}
	
	static void RewardForVideo(int count)
	{
		Debug.Log("CB: Reward fo video");
		Money goldMoney = new Money(Money.Type.Gold, count);
		PlayerInfo.current.Income(goldMoney, Operation.RewardedVideo);
	}
	
	
	public static void Show()
	{
		Debug.Log("Show CB banner");
		
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);
	}
	
	public static bool IsShown()
	{
		return ChartboostSDK.Chartboost.isImpressionVisible();
	}
	
	public static void ShowRewardedVideo()
	{
		Debug.Log("Show CB rewarded video");
		ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
	}
}
