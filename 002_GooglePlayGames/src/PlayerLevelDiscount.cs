/*
 * Discount that becomes available once the player reaches playerLevel and lasts discountTimeSec
 * after StartDiscount.
 */
using UnityEngine;

public class PlayerLevelDiscount : Discount
{
	private const int SECONDS_PER_HOUR = 3600;

	private const int SECONDS_PER_MINUTE = 60;

	public int playerLevel;

	public int discountTimeSec;

	public override bool CheckForActive()
	{
		// None becomes New on reaching the level, and New stays active until the discount is
		// started. InProcess becomes Finished once the elapsed seconds exceed the limit, and
		// Finished is never active.
		switch (this.state)
		{
		case Discount.State.None:
			if (PlayerInfo.current.level.value >= this.playerLevel)
			{
				this.state = Discount.State.New;
				return true;
			}
			break;
		case Discount.State.New:
			return true;
		case Discount.State.InProcess:
			if ((int)base.discountTime.TotalSeconds > this.discountTimeSec)
			{
				this.state = Discount.State.Finished;
			}
			else
			{
				return true;
			}
			break;
		}
		return false;
	}

	public override string TimeToString()
	{
		// For example, 3725 seconds left gives 1 hour, 2 minutes and 5 seconds, formatted as
		// 01:02:05.
		int remaining = this.discountTimeSec - (int)base.discountTime.TotalSeconds;
		int hours = remaining / SECONDS_PER_HOUR;
		int minutes = (remaining - hours * SECONDS_PER_HOUR) / SECONDS_PER_MINUTE;
		int seconds = remaining - hours * SECONDS_PER_HOUR - minutes * SECONDS_PER_MINUTE;
		return string.Format("{0}{1}:{2}{3}:{4}{5}", new object[]
		{
			(hours >= 10) ? string.Empty : "0",
			hours,
			(minutes >= 10) ? string.Empty : "0",
			minutes,
			(seconds >= 10) ? string.Empty : "0",
			seconds
		});
	}
}
