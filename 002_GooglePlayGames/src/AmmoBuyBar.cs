/*
 * Offers ammo for one item: Init stores the item and its price, and UpdateView shows the bar only
 * while ammo is buyable and low.
 */
using System;
using UnityEngine;

public class AmmoBuyBar : UIScreenElement
{
	public UIButton button;
	public UICMoney money;

	Item item;
	
	public event Action<AmmoBuyBar> onButtonClicked;
	
	void Start()
	{
		// Re-raises button clicks with this bar as the sender, so one listener can serve several
		// bars.
		button.onClicked += (a) => { if (onButtonClicked != null) onButtonClicked(this);};
	}
	
	public void Init(Item item)
	{
		this.item = item;
		
		if (item.buyAmmo != null)
		{		
			money.price = item.buyAmmo.price;
		}
	}
	
	public void UpdateView()
	{
		show = item.buyAmmo != null && item.ammo.low;
	}
}
