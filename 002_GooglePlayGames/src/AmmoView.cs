/*
 * Shows an ammo count and icon; negative counts display as "-", and either view may be left
 * unassigned.
 */
using UnityEngine;

public class AmmoView : MonoBehaviour 
{
	public UIView iconView;
	public UIText countText;
	
	public int count
	{
		set
		{
			if (countText != null)
			{
				countText.text = value < 0 ? "-" : value.ToString();
			}
		}
	}
	
	public Texture icon
	{
		set
		{
			if (iconView != null)
			{
				iconView.texture = value;
			}
		}
	}
}
