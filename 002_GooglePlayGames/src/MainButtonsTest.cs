/*
 * Test hooks for menu buttons; only the in-app button acts, finding the "CashPack1" shop item and
 * calling its IAPItemAction's Do with null.
 */
using UnityEngine;

public class MainButtonsTest : MonoBehaviour
{
	public UIButton rateButton;
	public UIButton feedbackButton;
	public UIButton moreGamesButton;
	
	public UIButton inappButton;

	void Start()
	{
		rateButton.onClicked += (a) =>
		{
		};
		feedbackButton.onClicked += (a) => 
		{
		};
		moreGamesButton.onClicked += (a) => 
		{
		};
		inappButton.onClicked += (a) =>
		{
			var item = ShopData.current.FindItem("CashPack1");
			var iapItemAction = item.GetComponent<IAPItemAction>();
			iapItemAction.Do(null);
		};
	}
}
