/*
 * Oil drop worth a truck's tank volume, or rate otherwise. Whenever it is removed, whether picked
 * up or expired, its value is added to the Friendly fraction's points and a message is shown.
 */
using UnityEngine;

public class OilBonus : Bonus 
{
	Fraction fraction;
	
	void Start()
	{
		fraction = Fraction.Find("Friendly");
	}
	
	protected override float GetCount(GameObject dropper, float rate)
	{
		Truck truck = dropper.GetComponent<Truck>();
		if(truck != null)
		{
			return truck.tankVolume;
		}
		
		return rate;
	}
	
	protected override void RemoveBonus() 
	{
		if(fraction != null)
		{
			fraction.IncreasePoints((int)value);
			
			string text = string.Format("{0}" ,
				LocalizationManager.GetCommonDataByKey("oil_returned").title);
				
			GameMessenger.Message(text ,position);
		}
	}
}
