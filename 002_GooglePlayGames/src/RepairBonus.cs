/*
 * Restores value as a share of armor when armor is below full. A value of 0.25 is shown as '+25%'.
 */
using UnityEngine;

public class RepairBonus : Bonus {
	
	protected override bool Pickup ()
	{
		if(unit.armor.rate < 1)
		{
			unit.armor.RestoreRate(value);
			
			string text = string.Format("{0} +{1}%",
				LocalizationManager.GetCommonDataByKey("armor").title,
				Mathf.RoundToInt(value * 100));
			
			GameMessenger.Message(text, position);
			
			return true;
		}
		
		return false;
	}
}
