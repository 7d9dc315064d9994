/*
 * Ammo pickup for the weapon equipped in the itemType slot. It is taken, and announced, only while
 * that weapon's clip is not full.
 */
using UnityEngine;

public class AmmoBonus : Bonus {

	public ItemType itemType;
	
	Item item;
	
	ItemAmmo ammo
	{
		get
		{
			if(item == null)
			{
				item = ShopData.current.FindItem(PlayerInfo.current.GetEquippedItemByType(itemType));
			}
			
			return item.ammo;
		}
	}
	
	protected override float GetCount(GameObject dropper, float rate)
	{
		// Rounds up, so maxCount 30 at rate 0.25 gives 7.5, which becomes 8.
		return Mathf.CeilToInt(ammo.maxCount * rate);
	}
	
	protected override bool Pickup ()
	{
		if(!ammo.fullClip)
		{
			ammo.Change((int)value);
			
			string text = string.Format("{0} +{1}",
				LocalizationManager.GetCommonDataByKey("ammo").title,
				(int)value);
			
		GameMessenger.Message(text, position);			return true;
		}
		return false;
	}
}
