/*
 * Cash pickup. The amount is a share of the dropper's Target health, or rate itself otherwise.
 * Picking it up credits both the player and the score and shows a message.
 */
using UnityEngine;

public class MoneyBonus : Bonus {
	
	PlayerInfo playerInfo;
	PlayerScore playerScore;
	
	void Start()
	{
		playerInfo = PlayerInfo.current;
		playerScore = PlayerScore.current;
	}
	
	protected override float GetCount(GameObject dropper, float rate)
	{
		Target target = dropper.GetComponent<Target>();
		if(target != null)
		{
			// Health 250 at rate 0.1 gives 25.
			return Mathf.RoundToInt(target.armor.health * rate);
		}
		
		BonusSpawnerByID spawner = dropper.GetComponent<BonusSpawnerByID>();
		if(spawner != null)
		{
			return rate;
		}
		
		return rate;
	}
	
	protected override bool Pickup ()
	{
		if(playerInfo != null && playerScore != null)
		{
			// The amount is truncated to an int before it is credited.
			Money money = new Money(Money.Type.Cash, (int)value);
			playerInfo.Income(money, Operation.None);
			
			if(playerScore != null)
			{
				playerScore.AddCash(money.count);
			}
			
			string text = string.Format("{0} +{1}",
				LocalizationManager.GetCommonDataByKey("cash").title,
				money.count);
			
			GameMessenger.Message(text, position);
			
			return true;
		}
		return false;
	}
}
