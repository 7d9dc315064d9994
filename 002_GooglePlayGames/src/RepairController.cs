/*
 * Offers a paid repair when the player's robot reaches critical armor. It listens for the unit
 * being set and subscribes to the robot's armor-critical event. It then pauses play and shows the
 * Repair screen with the cost and the player's balance in that currency. Paying revives the robot,
 * cancelling kills it, and lacking funds opens the cash shop while the dialog stays.
 */
using System;
using UnityEngine;

public class RepairController : PlayerListener
{
	
	public RepairScreen view;
	public Effect appearEffect;
	public Effect normalEffect;
	public Effect buyEffect;
	
	Robot robot;
	
	PlayerInfo playerInfo;
	Money repairCost;
	
	void Awake()
	{
		Player player = Player.current;
		playerInfo = PlayerInfo.current;
		if (player != null)
		{
			player.listeners.Add(this);
		}
	}
	
	void Start ()
	{
		view.okButton.onClicked += OnOKButtonClicked;
		view.cancelButton.onClicked += OnCancelButtonClicked;
		playerInfo.onMoneyChanged += OnMoneyChanged;
		repairCost = playerInfo.repairCost;
	}
	
	void OnMoneyChanged (Money money, Money delta, Operation operation)
	{
		// Refreshes the stored balance after any change in the repair currency, such as a cash
		// shop purchase.
		if (delta.type == repairCost.type)
		{
			SetupView();
		}
	}
	
	void OnCancelButtonClicked(UIButton button)
	{
		HideDialog();
		robot.Die();
	}
	
	void OnOKButtonClicked(UIButton button)
	{
		if (playerInfo.Payment(repairCost, Operation.Repair))
		{
			HideDialog();
			robot.Revive();
			PlayEffect(buyEffect);
		}
		else
		{
			CashShopScreen.Show(repairCost.type);
			PlayEffect(normalEffect);
		}
	}

	public override void OnUnitSet (Unit unit)
	{
		robot = unit as Robot;
		if (robot != null)
		{
			robot.onArmorCritical += (Robot a) => ShowDialog();
		}
	}
	
	void SetupView()
	{
		// The balance passed is cash or gold to match the currency of the cost.
		view.Setup(repairCost, repairCost.type == Money.Type.Cash ? playerInfo.cash : playerInfo.gold);
	}
	
	void ShowDialog()
	{
		Game.pause = true;
		SetupView();
		view.screen.Show("Repair");
		PlayEffect(appearEffect);
		SoundManager.current.Pause();
	}
	
	void HideDialog()
	{
		Game.pause = false;
		view.screen.Back();
		SoundManager.current.Pause();
	}
	
	void PlayEffect(Effect effect)
	{
	   if (effect != null)
		{
			effect.Instantiate();
		}	
	}
}
