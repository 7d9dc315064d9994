/*
 * Tutorial version of the in-game overlay. Its pause button pauses play and shows the Pause
 * screen. On each appearance it refreshes the ammo bar and hides the power-up view, and it plays
 * the intro animation once.
 */
using System;
using UnityEngine;

public class HUDTutorial : UIScreenElement 
{
	const string TAG = "HUD";
	
	public UIBorder markBorder;
	public UIText scenarioStatusText;
	
	public UIButton pauseButton;
	public UnitControlController unitControlController;
	public HealthBar healthBar;
	public AmmoBar ammoBar;
	public UICPowerup powerUpView;
	public UIAnimation anim;
	
	bool isAnimPlayed;
		
	public static HUD Find()
	{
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
		this.Pause();
		
		CashShopScreen.Show(moneyType);
	}

	public override void ViewDidAppear()
	{
		// The flag is set after the first appearance, so returning from pause never replays the
		// intro.
		if (!isAnimPlayed)
		{
			anim.Play();
			isAnimPlayed = true;
		}
		
		ammoBar.UpdatePrimaryItem();
		ammoBar.UpdateSpecialItem(true);
		
		powerUpView.show = false;
	}
}
