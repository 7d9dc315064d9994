/*
 * Pickup equips the shop item named itemName, refills its ammo and marks it as the special item.
 * It fails when the item or the player info is missing.
 */
using UnityEngine;

public class ItemBonus : Bonus {
	
	public string itemName = "item";
	
	PlayerInfo playerInfo;
	Item item;
	
	void Start () 
	{
		playerInfo = PlayerInfo.current;
		item = ShopData.current.FindItem(itemName);
	}
	
	protected override bool Pickup ()
	{
		if(item != null && playerInfo != null)
		{
			item.Equip();
			item.ammo.Refill();
			
			AmmoController.Find().SetSpecialItem();
			
			return true;
		}
		
		return false;
	}
}
