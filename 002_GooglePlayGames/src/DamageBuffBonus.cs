/*
 * Pickup applies a damage buff of rate for time seconds to the player's unit and shows a message.
 * It fails when there is no unit.
 */
using UnityEngine;

public class DamageBuffBonus : Bonus {
	
	public Texture icon;
	public float time = 10f;
	public float rate;
	
	protected override bool Pickup()
	{
		if(unit != null)
		{
			DamageBuff buff = DamageBuff.Init(unit);
			buff.Apply(rate, time);
			
			GameMessenger.Message("DAMAGE BUFF HAS BEEN ACTIVATED!");
			
			return true;
		}
		
		return false;
	}
}
