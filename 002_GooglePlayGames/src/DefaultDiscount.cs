/*
 * Fallback discount that always reports itself active and in progress, ignoring any stored state.
 */
using UnityEngine;

public class DefaultDiscount : Discount
{
	public override Discount.State state
	{
		get
		{
			return Discount.State.InProcess;
		}
		set
		{
		}
	}

	public override bool CheckForActive()
	{
		return true;
	}
}
