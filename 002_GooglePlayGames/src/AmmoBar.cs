/*
 * Shows the primary and special items on two buttons: the Set methods store each item, cache its
 * button's text view and copy the icon, and the Update methods refresh count text and disabled
 * state.
 */
using UnityEngine;

public class AmmoBar : MonoBehaviour
{
	
	public UIButtonCustom primaryItemButton;
	public UIButtonCustom specialItemButton;
	
	public UIProgressBar specialWeaponProgress;
	
	Item primaryItem;
	Item specialItem;
	
	UICTextView primaryItemView;
	UICTextView specialItemView;
	
	public void SetPrimaryItem(Item item)
	{
		this.primaryItem = item;
		this.primaryItemView = this.primaryItemButton.content as UICTextView;
		this.primaryItemView.icon = item.preview.icon;
	}
	
	public void SetSpecialItem(Item item)
	{
		this.specialItem = item;
		this.specialItemView = this.specialItemButton.content as UICTextView;
		this.specialItemView.icon = item.preview.icon;
	}
	
	public void UpdateSpecialItemProgress(float rate)
	{
		// The bar shows the inverse of the rate, so a rate of 0.25 fills it to 0.75.
		this.specialWeaponProgress.progress = 1f - rate;
	}
	
	public void UpdatePrimaryItem()
	{
		// Does nothing until SetPrimaryItem has run.
		if(this.primaryItemView == null) return;
		this.primaryItemView.title = this.primaryItem.ammo.countText;
		this.primaryItemButton.disable = this.primaryItem.ammo.empty;
	}
	
	public void UpdateSpecialItem(bool ready)
	{
		if(this.specialItem == null) return;
		// A special item without ammo shows "-" and its button stays disabled.
		this.specialItemView.title = this.specialItem.ammo == null ? "-" : this.specialItem.ammo.countText;
		this.specialItemButton.disable = !ready || this.specialItem.ammo == null || this.specialItem.ammo.empty;
	}
}
