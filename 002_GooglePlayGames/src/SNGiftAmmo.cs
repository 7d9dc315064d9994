/*
 * Gift that adds the maximum ammo count to the equipped item of the set type. The item is looked
 * up afresh on every property access, so it follows equipment changes.
 */
using UnityEngine;

public class SNGiftAmmo : SNGift
{
	public ItemType itemType;

	private Item item
	{
		get
		{
			return base.shopData.FindItem(base.playerInfo.GetEquippedItemByType(this.itemType));
		}
	}

	public override Texture icon
	{
		get
		{
			return this.item.preview.icon;
		}
	}

	public override string title
	{
		get
		{
			return string.Format("{0}", this.item.title);
		}
	}

	public override string text
	{
		get
		{
			return string.Format("+{0}", this.item.ammo.maxCount);
		}
	}

	public override void Recieve()
	{
		this.item.ammo.Change(this.item.ammo.maxCount);
	}
}
