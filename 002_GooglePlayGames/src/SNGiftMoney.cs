/*
 * Gift of cash or gold whose amount scales with the player's level.
 */
using UnityEngine;

public class SNGiftMoney : SNGift
{
	public Money.Type moneyType;

	public Texture iconTexture;

	public float multiplier = 1f;

	private int count
	{
		get
		{
			// For example, level 7 with a multiplier of 2.2 gives 15.4, which rounds to 15.
			return Mathf.RoundToInt(base.playerInfo.level.value * this.multiplier);
		}
	}

	public override Texture icon
	{
		get
		{
			return this.iconTexture;
		}
	}

	public override string title
	{
		get
		{
			// The title is the localized cash entry for Cash and the gold entry for any other
			// type.
			return LocalizationManager.GetCommonDataByKey((this.moneyType == Money.Type.Cash) ? "cash" : "gold").title;
		}
	}

	public override string text
	{
		get
		{
			return string.Format("+{0}", this.count);
		}
	}

	public override void Recieve()
	{
		base.playerInfo.Income(new Money(this.moneyType, this.count), Operation.Supply);
	}
}
