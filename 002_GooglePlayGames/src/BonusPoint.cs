/*
 * Shows its bonus again once it has stayed hidden for delay seconds of fixed updates.
 */
using UnityEngine;

public class BonusPoint : AObject
{
	public float delay;
	public Bonus bonus;
	
	float timer;
	
	void FixedUpdate()
	{
		if(!bonus.show)
		{
			if((timer += Time.deltaTime) >= delay)
			{
				timer = 0;
				bonus.show = true;
			}
		}
	}
}
