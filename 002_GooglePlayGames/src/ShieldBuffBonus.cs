/*
 * Pickup gives the player's unit a shield buff of armorType for time seconds and shows a message.
 */
using UnityEngine;

public class ShieldBuffBonus : Bonus {
	
	public Texture icon;
	public float time = 10f;
	public Armor.Type armorType;

	protected override bool Pickup()
	{
		if(unit != null)
		{
			ShieldBuff buff = ShieldBuff.Init(unit);
			buff.Apply(armorType, time);
			
			GameMessenger.Message("SHIELD BUFF HAS BEEN ACTIVATED!");
			
			return true;
		}
		
		return false;
	}
}
