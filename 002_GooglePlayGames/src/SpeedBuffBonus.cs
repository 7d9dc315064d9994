/*
 * Pickup applies a speed buff of rate for time seconds to the player's unit. Only a forceLock buff
 * shows the localized message at the bonus position.
 */
using UnityEngine;

public class SpeedBuffBonus : Bonus {
	
	public Texture icon;
	public float time = 10f;
	public float rate = 1f;	
	
	public bool forceLock;
	
	protected override bool Pickup()
	{
		if(unit != null)
		{
			SpeedBuff buff = SpeedBuff.Init(unit);
			buff.Apply(rate, time, forceLock);
			
			if(forceLock)
			{
				string text = LocalizationManager.GetCommonDataByKey("buff_speed").title;
				GameMessenger.Message(text, position);
			}
			
			return true;
		}
		
		return false;
	}
}
