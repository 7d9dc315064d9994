/*
 * Runs the in-app purchase shop screen. On start it spawns one hidden shop button per anchor point
 * and wires the tab, back, exchange and free-reward buttons. Show stores a money type, and
 * ViewDidAppear uses its numeric value as the tab to select; selecting a tab calls Setup, which
 * either opens the gold-to-cash exchange panel or collects the tab's purchase actions, shows the
 * discount badge, requests store products behind a waiting screen and refreshes balances. When
 * products arrive, buttons are revealed for the actions whose product IDs the store returned, and
 * a completed purchase credits the player.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CashShopScreen : UIScreenElement
{
	public static CashShopScreen instance;

	public List<Transform> buttonPoints;

	public UIToggleSet toggleSet;

	public UILayer moneyChangeLayer;

	public UIText goldCountText;

	public UIText cashCountText;

	public UIText goldChangeCountText;

	public UIText cashChangeCountText;

	public UIButton backButton;

	public UIButton moneyChangeButton;

	public UIButton getFreeButton;

	public UIView discountIconView;

	public UIText discountTextLabel;

	public GameObject buttonPrefab;

	/// <summary>
	/// The exchange panel trades goldChange for cashChange: paying 5 gold credits 500 cash.
	/// </summary>
	public readonly Money cashChange = new Money(Money.Type.Cash, 500);

	public readonly Money goldChange = new Money(Money.Type.Gold, 5);

	private Bank bank;

	/// <summary>
	/// items and actions hold only the current tab's contents and are emptied by Reset; actions
	/// also records which handlers must later be unsubscribed.
	/// </summary>
	private List<Item> items = new List<Item>();

	private List<UIShopElement> shopElements = new List<UIShopElement>();

	private List<IAPItemAction> actions = new List<IAPItemAction>();

	private DiscountManager discountManager;

	private Money.Type moneyType;

	private void Start()
	{
		// Static access for Show; cleared in OnDisable and set again in OnEnable.
		CashShopScreen.instance = this;
		this.bank = new Prime31Bank();
		UnityEngine.Debug.Log("Bank loaded");
		this.discountManager = DiscountManager.Find();
		// Buttons are created once here and reused across tabs; they start hidden, and only
		// UpdateItems reveals them.
		for (int i = 0; i < this.buttonPoints.Count; i++)
		{
			Transform buttonPoint = this.buttonPoints[i];
			if (this.buttonPrefab != null)
			{
				GameObject buttonObject = (GameObject)UnityEngine.Object.Instantiate(this.buttonPrefab, buttonPoint.transform.position, buttonPoint.transform.rotation);
				buttonObject.transform.parent = base.transform;
				UIShopElement shopElement = buttonObject.GetComponent<UIShopElement>();
				shopElement.show = false;
				shopElement.layer.Register();
				shopElement.onClicked += new Action<UIShopElement, IAPItemAction>(this.OnItemButtonClicked);
				this.shopElements.Add(shopElement);
			}
		}
		// Every tab change rebuilds the screen through Setup with the toggle's index.
		this.toggleSet.onSelected += delegate(UIToggleSet set, int index)
		{
			this.Setup(index);
		};
		this.backButton.onClicked += delegate(UIButton a)
		{
			base.screen.Back();
		};
		this.getFreeButton.onClicked += new Action<UIButton>(this.OnGetFreeButtonClicked);
		this.moneyChangeButton.onClicked += new Action<UIButton>(this.OnMoneyChangeButtonClicked);
		this.cashChangeCountText.text = this.cashChange.count.ToString();
		this.goldChangeCountText.text = this.goldChange.count.ToString();
	}

	/// <summary>
	/// Needs an enabled instance, because OnDisable clears it; the money type takes effect as a tab
	/// index only when the screen appears.
	/// </summary>
	public static void Show(Money.Type moneyType)
	{
		CashShopScreen.instance.moneyType = moneyType;
		CashShopScreen.instance.screen.Show("CashShop");
	}

	private void Setup(int index)
	{
		this.Reset();
		// Tab 2 is the exchange panel and has no store products, so nothing is loaded for it.
		if (index == 2)
		{
			this.moneyChangeLayer.show = true;
			return;
		}
		// The other tabs map to shop categories from the fourth entry on: tab 0 reads subItems[3]
		// and tab 1 reads subItems[4].
		int categoryOffset = 3;
		Item category = ShopData.current.subItems[index + categoryOffset];
		this.items.AddRange(category.subItems);
		foreach (Item item in this.items)
		{
			IAPItemAction action = item.GetComponent<IAPItemAction>();
			if (action != null)
			{
				this.actions.Add(action);
				action.onCompleted += new Action<IAPItemAction, Operation>(this.OnCompleted);
				action.onFailed += new Action<IAPItemAction>(this.OnFailed);
			}
		}
		this.SetDiscount();
		// LoadProducts must run after the actions are collected, because it builds the product ID
		// list from them.
		this.LoadProducts();
		this.UpdateMoney();
	}

	private void Reset()
	{
		foreach (UIShopElement element in this.shopElements)
		{
			element.show = false;
		}
		// Unsubscribing before clearing keeps handlers from stacking: without it, visiting a tab
		// twice would run OnCompleted twice per purchase and credit the player twice.
		foreach (IAPItemAction action in this.actions)
		{
			action.onCompleted -= new Action<IAPItemAction, Operation>(this.OnCompleted);
			action.onFailed -= new Action<IAPItemAction>(this.OnFailed);
		}
		this.discountIconView.show = false;
		this.discountTextLabel.show = false;
		this.moneyChangeLayer.show = false;
		this.items.Clear();
		this.actions.Clear();
	}

	private void OnMoneyChangeButtonClicked(UIButton button)
	{
		PlayerInfo playerInfo = PlayerInfo.current;
		// Cash is credited only if the gold payment succeeds; the button state and balances are
		// refreshed either way.
		bool paid = playerInfo.Payment(this.goldChange, Operation.Exchange);
		if (paid)
		{
			playerInfo.Income(this.cashChange, Operation.Exchange);
		}
		this.UpdateMoney();
	}

	private void OnGetFreeButtonClicked(UIButton button)
	{
		PlayerInfo playerInfo = PlayerInfo.current;
		MyCBManager.ShowRewardedVideo();
	}

	private void OnItemButtonClicked(UIShopElement element, IAPItemAction action)
	{
		if (action != null)
		{
			// The waiting screen covers the shop until the action reports back through OnCompleted
			// or OnFailed, and each of those calls Back to remove it.
			base.screen.Show("WaitingCash");
			WaitingScreen.SetInfo(LocalizationManager.GetCommonDataByKey("iap_process").title);
			action.Do(this.bank);
		}
	}

	private void OnFailed(IAPItemAction action)
	{
		base.screen.Back();
	}

	private void OnCompleted(IAPItemAction action, Operation operation)
	{
		PlayerInfo playerInfo = PlayerInfo.current;
		if (playerInfo != null)
		{
			// The credited amount is looked up in the current discount by the action's name rather
			// than taken from the store product, and the player is marked with player type 1.
			Money priceWithDiscount = this.discountManager.GetCurrentDiscount().GetPriceWithDiscount(action.name);
			playerInfo.Income(priceWithDiscount, operation);
			playerInfo.playerType = 1;
		}
		// Two Back calls pop the waiting screen and the screen beneath it.
		base.screen.Back();
		base.screen.Back();
	}

	private void LoadProducts()
	{
		UnityEngine.Debug.Log("CashShopScreen -> LoadProducts");
		base.screen.Show("WaitingCash");
		WaitingScreen.SetInfo(LocalizationManager.GetCommonDataByKey("iap_get_products").title);
		UnityEngine.Debug.Log("setup waiting screen");
		// Both the timeout and the product response are subscribed here; whichever fires first
		// unsubscribes both, so only one of them closes the waiting screen.
		WaitingScreen.instance.onTimeout += new Action<WaitingScreen>(this.OnProductsLoadingTimeout);
		UnityEngine.Debug.Log("setup bank");
		this.bank.onLoadingProductsResponce += new Action<Bank, string>(this.OnProductsLoaded);
		UnityEngine.Debug.Log("registered callbacks");
		UnityEngine.Debug.Log("form product list");
		List<string> productIds = new List<string>();
		foreach (IAPItemAction action in this.actions)
		{
			productIds.Add(action.productID);
		}
		UnityEngine.Debug.Log("Show loading screen");
		// If products do not arrive within 10 seconds, OnProductsLoadingTimeout closes the waiting
		// screen and every button stays hidden.
		WaitingScreen.SetTimeout(10f);
		UnityEngine.Debug.Log("Load products");
		this.bank.LoadProducts(productIds.ToArray());
	}

	private void OnProductsLoadingTimeout(WaitingScreen waitingScreen)
	{
		UnityEngine.Debug.Log("CashShopScreen -> OnProductsLoadingTimeout");
		WaitingScreen.instance.onTimeout -= new Action<WaitingScreen>(this.OnProductsLoadingTimeout);
		this.bank.onLoadingProductsResponce -= new Action<Bank, string>(this.OnProductsLoaded);
		base.screen.Back();
	}

	private void OnProductsLoaded(Bank bank, string data)
	{
		UnityEngine.Debug.Log("CashShopScreen -> OnProductsLoaded");
		WaitingScreen.instance.onTimeout -= new Action<WaitingScreen>(this.OnProductsLoadingTimeout);
		bank.onLoadingProductsResponce -= new Action<Bank, string>(this.OnProductsLoaded);
		// The bank parses the response into its products dictionary, keyed by product ID, which
		// UpdateItems then reads.
		bank.GetProductsByData(data);
		this.UpdateItems(bank.products);
		base.screen.Back();
	}

	private void UpdateItems(Dictionary<string, BankProduct> products)
	{
		Discount currentDiscount = this.discountManager.GetCurrentDiscount();
		for (int i = 0; i < this.shopElements.Count && i < this.actions.Count; i++)
		{
			// Buttons and actions are paired by index; buttons past the last action stay hidden.
			IAPItemAction action = this.actions[i];
			if (products.ContainsKey(action.productID))
			{
				UIShopElement shopElement = this.shopElements[i];
				BankProduct product = products[action.productID];
				shopElement.show = true;
				if (action != null && currentDiscount != null)
				{
					shopElement.SetElement(action, product, currentDiscount);
				}
			}
		}
	}

	private void SetDiscount()
	{
		Discount currentDiscount = this.discountManager.GetCurrentDiscount();
		// The badge appears only when a discount is active and has a small icon; Reset has already
		// hidden it, so in any other case it stays hidden.
		if (currentDiscount != null && currentDiscount.iconSmall)
		{
			this.discountIconView.show = true;
			this.discountTextLabel.show = true;
			this.discountIconView.texture = currentDiscount.iconSmall;
			this.discountTextLabel.text = currentDiscount.iconText;
		}
	}

	private void UpdateMoney()
	{
		PlayerInfo playerInfo = PlayerInfo.current;
		// The exchange button stays disabled while the player cannot afford goldChange.
		this.moneyChangeButton.disable = !playerInfo.CanPurchase(this.goldChange);
		this.cashCountText.text = playerInfo.cash.count.ToString();
		this.goldCountText.text = playerInfo.gold.count.ToString();
	}

	private void OnEnable()
	{
		CashShopScreen.instance = this;
	}

	private void OnDisable()
	{
		CashShopScreen.instance = null;
	}

	public override void ViewDidAppear()
	{
		// Selecting the toggle fires onSelected, which runs Setup for the tab matching moneyType's
		// numeric value.
		this.toggleSet.Select((int)this.moneyType);
	}

	public override void ViewDidDisappear()
	{
		// Leaving the screen unhooks the purchase handlers and hides all buttons and panels.
		this.Reset();
	}
}
