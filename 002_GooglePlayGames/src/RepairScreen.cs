/*
 * Repair dialog view: Setup stores the price and balance, which reach the money views on
 * ViewDidAppear. The free-money button starts a rewarded video through MyCBManager.
 */
using UnityEngine;

public class RepairScreen : UIScreenElement 
{
	public UICMoney moneyPriceView;
	public UICMoney moneyTotalView;
	public UIButton okButton;
	public UIButton cancelButton;
	public UIButton freeMoneyButton;

	Money moneyPrice;
	Money moneyTotal;

	void Start ()
	{
		freeMoneyButton.onClicked += (a) => { var playerInfo = PlayerInfo.current;  MyCBManager.ShowRewardedVideo(); };
	}
	
	public void Setup(Money price, Money total)
	{
		moneyPrice = price;
		moneyTotal = total;
	}
	
	public override void ViewDidAppear ()
	{
		moneyPriceView.price = moneyPrice;
		moneyTotalView.price = moneyTotal;
		
		// A zero price hides cancel, so a free repair cannot be declined.
		cancelButton.show = moneyPrice.count != 0;
	}
}
