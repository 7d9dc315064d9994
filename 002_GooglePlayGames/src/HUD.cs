/*
 * In-game overlay. Its pause button pauses play and shows the Pause screen. Each time it appears
 * it refreshes the ammo bars, and it plays its intro animation only the first time.
 */
using System;
using UnityEngine;

public class HUD : UIScreenElement 
{
	const string TAG = "HUD";
	
	public UIBorder markBorder;
	public UIText scenarioStatusText;
	
	public UIButton pauseButton;
	public UnitControlController unitControlController;
	public HealthBar healthBar;
	public AmmoBar ammoBar;
	public AmmoBuyBar ammoBarPrimary;
	public AmmoBuyBar ammoBarSpecial;
	public BrokenGlass glass;
	public UIAnimation anim;
	
	bool isAnimPlayed;
		
	public static HUD Find()
	{
		// Locates the HUD through its tag and returns null when no object has it.
		GameObject go = GameObject.FindWithTag(TAG);
		return go != null ? go.GetComponent<HUD>() : null;
	}
	
	public string scenarioStatus
	{
		set { scenarioStatusText.text = value.ToString(); }
	}
	
 	void Start()
 	{
		pauseButton.onClicked += a => Pause();
	}
	
	public void Pause()
	{
		screen.Show("Pause");
		Game.pause = true;
		SoundManager.current.Pause();
	}
	
	public void ShowCashShop(Money.Type moneyType)
	{
		// Pausing first stops play before the cash shop opens for the given currency.
		this.Pause();
		
		CashShopScreen.Show(moneyType);
	}

	public override void ViewDidAppear()
	{
		if (!isAnimPlayed)
		{
			anim.Play();
			isAnimPlayed = true;
		}
		
		ammoBar.UpdatePrimaryItem();
		ammoBar.UpdateSpecialItem(true);
		
		ammoBarPrimary.UpdateView();
		ammoBarSpecial.UpdateView();
	}
}
