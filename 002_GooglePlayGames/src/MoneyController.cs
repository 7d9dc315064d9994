/*
 * Pops up the player's money when it changes and hides it after time seconds with no further
 * change. Time is counted in real time, so time scale does not stop it.
 */
using UnityEngine;

public class MoneyController : UIScreenElement
{
	public UICMoney moneyView;
	public float time;
	
	public UIAnimation showAnim;
	public UIAnimation hideAnim;
	
	PlayerInfo playerInfo;
	
	float timer;
	float lastTime;
	bool isActive;
	
	void Awake()
	{
		playerInfo = PlayerInfo.current;
		lastTime = Time.realtimeSinceStartup;
	}
	
	void Start()
	{
		playerInfo.onMoneyChanged += OnMoneyChanged;
	}
	
	void Update ()
	{
		if (isActive)
		{
			timer += Time.realtimeSinceStartup - lastTime;
			if (timer >= time)
			{
				Hide();
			}
		}
		// Updated every frame, even when inactive, so the first delta after Show is one frame
		// rather than the idle gap.
		lastTime = Time.realtimeSinceStartup;
	}
	
	void UpdateMoney(Money money)
	{
		moneyView.price = money;
	}
	
	void OnMoneyChanged(Money money, Money delta, Operation operation)
	{
		if (delta.count != 0)
		{
			UpdateMoney(money);
			Show();
		}
	}
	
	public void Show()
	{
		if (!isActive)
		{
			isActive = true;
			showAnim.Play();
		}
		// Reset on each change, so repeated changes keep the view up; the show animation plays
		// only when the view was hidden.
		timer = 0;
	}
	
	public void Hide()
	{
		isActive = false;
		hideAnim.Play();
	}
	
	void OnDestroy()
	{
		playerInfo.onMoneyChanged -= OnMoneyChanged;
	}
}
