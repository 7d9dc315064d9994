/*
 * Loads the discount list from a Resources prefab. GetCurrentDiscount scans from the last entry
 * backward, so later discounts take precedence, and it returns null when none is active.
 */
using UnityEngine;

public class DiscountManager : MonoBehaviour
{
	public Discount[] discounts;

	public static DiscountManager Find()
	{
		GameObject prefab = (GameObject)Resources.Load("DiscountManager");
		return (!(prefab != null)) ? null : prefab.GetComponent<DiscountManager>();
	}

	public Discount GetCurrentDiscount()
	{
		for (int i = this.discounts.Length - 1; i > -1; i--)
		{
			if (this.discounts[i].CheckForActive())
			{
				return this.discounts[i];
			}
		}
		return null;
	}
}
